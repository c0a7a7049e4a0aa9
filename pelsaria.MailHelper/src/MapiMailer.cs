/*
 * Builds a Simple MAPI message from the inherited mail fields, copies its recipient and file
 * arrays into unmanaged memory, calls MAPISendMail once and frees that memory again in every case.
 * Connect and Disconnect do nothing and succeed, so Send comes down to SendOnly. The return code
 * is kept in mapiError and mapped to OK, Aborted or MAPIError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace pelsaria.MailHelper
{
    /// <summary>
    /// Hands the mail to the system's mail program through Simple MAPI (MAPI32.DLL, Windows only;
    /// elsewhere the call fails and is recorded as MAPIError). There is no connection of its own.
    /// </summary>
    public class MapiMailer : Mailer
    {
        /// <summary>
        /// Lets MAPI show a logon dialog when needed; it is passed on every call.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x1;

        private const int MAPI_DIALOG = 0x8;

        private const int MAPI_RECEIPT_REQUESTED = 0x2;

        /// <summary>
        /// Return code that is mapped to Aborted instead of MAPIError.
        /// </summary>
        private const int MAPI_USER_ABORT = 1;

        /// <summary>
        /// Field order and types must match the native Simple MAPI structure, because this class is
        /// marshaled to MAPISendMail as a pointer to that layout; reordering fields breaks the
        /// call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int ulReserved;
            public string lpszSubject;
            public string lpszNoteText;
            public string lpszMessageType;
            public string lpszDateReceived;
            public string lpszConversationID;
            public int flFlags;
            public IntPtr lpOriginator;
            public int nRecipCount;
            public IntPtr lpRecips;
            public int nFileCount;
            public IntPtr lpFiles;
        }

        /// <summary>
        /// ToNative copies these one after another into a native array; the string fields become
        /// unmanaged ANSI strings, which FreeNative releases.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiRecipDesc
        {
            public int ulReserved;
            public int ulRecipClass;
            public string lpszName;
            public string lpszAddress;
            public int ulEIDSize;
            public IntPtr lpEntryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public int ulReserved;
            public int flFlags;
            public int nPosition;
            public string lpszPathName;
            public string lpszFileName;
            public IntPtr lpFileType;
        }

        /// <summary>
        /// The DLL is resolved on the first call, so a missing MAPI32.DLL surfaces as an exception
        /// from the call itself, which SendOnly catches.
        /// </summary>
        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        private readonly bool showErfolg;

        public MapiMailer(bool showErfolg)
        {
            this.showErfolg = showErfolg;
        }

        public override string Identifier
        {
            get { return "MAPI"; }
        }

        public override bool ShowErfolg
        {
            get { return this.showErfolg; }
        }

        /// <summary>
        /// There is nothing to open, so this always succeeds, and the token is not used.
        /// </summary>
        public override bool Connect(bool bInteractive, CancellationToken cancellationToken)
        {
            return true;
        }

        public override bool Disconnect()
        {
            return true;
        }

        public override bool SendOnly()
        {
            // recipient classes: MAPI_TO 1, MAPI_CC 2, MAPI_BCC 3
            List<MapiRecipDesc> recips = new List<MapiRecipDesc>();
            foreach (var list in new[] { this.to, this.cc, this.bcc }.Select((l, i) => new { l, c = i + 1 }))
                foreach (string address in list.l.SelectMany(s => s.Split(';', ',')).Select(s => s.Trim()).Where(s => s.Length > 0))
                    recips.Add(new MapiRecipDesc { ulRecipClass = list.c, lpszName = address, lpszAddress = "SMTP:" + address });
            // Each attachment gets nPosition -1, and the name shown is the last part of its path.
            List<MapiFileDesc> files = this.attachments.Select(f => new MapiFileDesc { nPosition = -1, lpszPathName = f, lpszFileName = Path.GetFileName(f) }).ToList();
            // Only the subject, the text and the receipt flag are filled in; the receipt flag
            // comes from lesebestaetigung.
            MapiMessage message = new MapiMessage { lpszSubject = this.betreff, lpszNoteText = this.text, flFlags = this.lesebestaetigung ? MAPI_RECEIPT_REQUESTED : 0 };
            message.nRecipCount = recips.Count;
            // ToNative gives IntPtr.Zero for an empty list, so a mail without recipients or files
            // is still passed to MAPI with a count of 0.
            message.lpRecips = ToNative(recips);
            message.nFileCount = files.Count;
            message.lpFiles = ToNative(files);
            try
            {
                // No session handle is passed, and the parent window owns any dialog; the raw
                // result is stored before it is mapped.
                this.mapiError = MAPISendMail(IntPtr.Zero, this.parent, message, MAPI_LOGON_UI | (this.dialog ? MAPI_DIALOG : 0), 0);
            }
            catch (Exception ex)
            {
                // An exception, such as a missing DLL, is recorded as MAPIError; mapiError keeps
                // its earlier value because the assignment never ran.
                return this.Fail(MailError.MAPIError, ex);
            }
            finally
            {
                // Runs after both success and failure; the counts come from the lists because the
                // native arrays carry no length.
                FreeNative<MapiRecipDesc>(message.lpRecips, recips.Count);
                FreeNative<MapiFileDesc>(message.lpFiles, files.Count);
            }
            // For example, 0 gives OK, 1 gives Aborted, and any other code gives MAPIError with no
            // detail text.
            this.SetMailError(this.mapiError == 0 ? MailError.OK : this.mapiError == MAPI_USER_ABORT ? MailError.Aborted : MailError.MAPIError, string.Empty);
            return this.mapiError == 0;
        }

        private static IntPtr ToNative<T>(List<T> items)
        {
            if (items.Count == 0)
                return IntPtr.Zero;
            // The stride is the marshaled size rather than the managed size, and it must match the
            // one FreeNative uses.
            int size = Marshal.SizeOf(typeof(T));
            IntPtr p = Marshal.AllocHGlobal(size * items.Count);
            for (int i = 0; i < items.Count; i++)
                Marshal.StructureToPtr(items[i], p + i * size, false);
            return p;
        }

        private static void FreeNative<T>(IntPtr p, int count)
        {
            if (p == IntPtr.Zero)
                return;
            int size = Marshal.SizeOf(typeof(T));
            for (int i = 0; i < count; i++)
                Marshal.DestroyStructure(p + i * size, typeof(T));
            Marshal.FreeHGlobal(p);
        }
    }
}
