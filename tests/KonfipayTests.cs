/*
 * ChildServer runs python3 as a child process on a free local port and collects its stdout and
 * stderr. Its constructor returns only once the port accepts TCP connections. KonfipayTests uses
 * it to start the konfipay Python script over a fresh temp folder with a fixed API key, and points
 * a KonfipayClient at it. Tests drop files into that folder or read back what the server wrote
 * there. Dispose closes the client, stops the server and then deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using pelsaria.Konfipay;
using Xunit;

/// <summary>A python3 server started as a child process on a free port of 127.0.0.1.</summary>
public sealed class ChildServer : IDisposable
{
    private readonly Process process;

    private readonly StringBuilder output = new StringBuilder();

    /// <param name="arguments">python3's arguments; {port} stands for the port.</param>
    public ChildServer(string arguments)
    {
        this.Port = TestDomain.FreePort();
        // Every "{port}" in the arguments becomes the chosen port, so callers write it literally,
        // or as {{port}} inside an interpolated string.
        this.process = new Process { StartInfo = new ProcessStartInfo("python3", arguments.Replace("{port}", this.Port.ToString()))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        } };
        // Both handlers run on background threads, so appends and Output share one lock. The null
        // Data at end of stream adds an empty line.
        this.process.OutputDataReceived += (s, e) => { lock (this.output) this.output.AppendLine(e.Data); };
        this.process.ErrorDataReceived += (s, e) => { lock (this.output) this.output.AppendLine(e.Data); };
        this.process.Start();
        this.process.BeginOutputReadLine();
        this.process.BeginErrorReadLine();
        // Polls every 50 ms and breaks out on a successful connect. The filter swallows a refused
        // connect only within 10 seconds and while python3 still runs; otherwise the
        // SocketException leaves the constructor.
        for (var watch = Stopwatch.StartNew(); ; Thread.Sleep(50))
        {
            try
            {
                using (new TcpClient("127.0.0.1", this.Port))
                    break;
            }
            catch (SocketException) when (watch.ElapsedMilliseconds < 10000 && !this.process.HasExited)
            {
            }
        }
    }

    public int Port { get; }

    /// <summary>What the server printed so far (stdout and stderr).</summary>
    public string Output
    {
        get { lock (this.output) return this.output.ToString(); }
    }

    public static string RepoRoot
    {
        get
        {
            // Climbs from the test binaries' folder to the first ancestor that holds a stubs
            // folder. If there is none, dir becomes null and the loop throws.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }

    public void Dispose()
    {
        if (!this.process.HasExited)
            this.process.Kill();
        // After Kill the wait is capped at five seconds, so cleanup cannot hang on the child.
        this.process.WaitForExit(5000);
    }
}

public class KonfipayTests : IDisposable
{
    private const string Key = "test-key";

    private readonly string dir = Path.Combine(Path.GetTempPath(), "konfipay-" + Guid.NewGuid().ToString("N"));

    private readonly ChildServer server;

    private readonly KonfipayClient client;

    public KonfipayTests()
    {
        // The 4711 subfolder is the account folder the tests fetch camt files from.
        Directory.CreateDirectory(Path.Combine(this.dir, "4711"));
        string stub = Path.Combine(ChildServer.RepoRoot, "stubs", "konfipay", "konfipay_stub.py");
        this.server = new ChildServer($"\"{stub}\" --dir \"{this.dir}\" --api-key {Key} --port {{port}}");
        this.client = new KonfipayClient($"http://127.0.0.1:{this.server.Port}", Key);
    }

    public void Dispose()
    {
        this.client.Dispose();
        this.server.Dispose();
        Directory.Delete(this.dir, true);
    }

    /// <summary>
    /// Holds two transactions of 100.00 and 50.00 (CtrlSum 150.00). Passing "2" as NbOfTxs gives a
    /// consistent file, and "3" gives one the server refuses.
    /// </summary>
    private static string Pain001(string nbOfTxs) => @"<?xml version='1.0' encoding='UTF-8'?>
<Document xmlns='urn:iso:std:iso:20022:tech:xsd:pain.001.001.09'><CstmrCdtTrfInitn>
 <GrpHdr><MsgId>M1</MsgId><NbOfTxs>" + nbOfTxs + @"</NbOfTxs><CtrlSum>150.00</CtrlSum></GrpHdr>
 <PmtInf><PmtInfId>P1</PmtInfId>
  <CdtTrfTxInf><Amt><InstdAmt Ccy='EUR'>100.00</InstdAmt></Amt></CdtTrfTxInf>
  <CdtTrfTxInf><Amt><InstdAmt Ccy='EUR'>50.00</InstdAmt></Amt></CdtTrfTxInf>
 </PmtInf></CstmrCdtTrfInitn></Document>";

    [Fact]
    public void CamtFileIsDownloadedOnce()
    {
        File.WriteAllText(Path.Combine(this.dir, "4711", "a.xml"), CamtTests.Camt053);

        // The first fetch returns the file's text and the second an empty string, because a file
        // is handed out only once.
        Task<string> first = TaskHelper.GetCamtFile(this.client, "4711");
        Task.WaitAll(first);
        Task<string> second = TaskHelper.GetCamtFile(this.client, "4711");
        Task.WaitAll(second);

        Assert.Equal(CamtTests.Camt053, first.Result);
        Assert.Equal(string.Empty, second.Result);
    }

    [Fact]
    public void SepaFileIsUploadedAndAnsweredWithItsId()
    {
        Task<string> task = this.client.UploadSepaFile(Pain001("2"));
        Task.WaitAll(task);

        // The answer is the path /uploads/<id>. The id has the length of a default-formatted Guid
        // (36) and names the file in which the server stored the body unchanged.
        string id = task.Result.Split('/').Last();
        Assert.Equal("/uploads/" + id, task.Result);
        Assert.Equal(Guid.NewGuid().ToString().Length, id.Length);
        Assert.Equal(Pain001("2"), File.ReadAllText(Path.Combine(this.dir, "uploads", id + ".xml")));
    }

    [Fact]
    public void RefusedSepaFileFailsWithTheServersReason()
    {
        var ex = Assert.Throws<AggregateException>(() => Task.WaitAll(this.client.UploadSepaFile(Pain001("3"))));

        // There is exactly one inner exception, a FileUploadException whose message carries the
        // server's reason.
        var upload = Assert.IsType<FileUploadException>(ex.Flatten().InnerExceptions.Single());
        Assert.Contains("NbOfTxs 3 but 2 transactions", upload.Message);
    }

    [Fact]
    public void WrongKeyIsRefused()
    {
        // The base address here has a trailing slash. With the wrong key, the fetch fails as an
        // HttpRequestException.
        using (var other = new KonfipayClient($"http://127.0.0.1:{this.server.Port}/", "other"))
        {
            var ex = Assert.Throws<AggregateException>(() => Task.WaitAll(TaskHelper.GetCamtFile(other, "4711")));
            Assert.IsType<System.Net.Http.HttpRequestException>(ex.Flatten().InnerExceptions.Single());
        }
    }
}
