/// <summary>
/// Pairs a PdfMDI command code with a pelsaria.PDF command; CommandHelper.Commands holds the single
/// mapped pair, for rotating the selection.
/// </summary>
internal class Command
{
    public PdfMDI.Cmd.CMD cmd;
    public pelsaria.PDF.Command command;

    public Command(PdfMDI.Cmd.CMD cmd, pelsaria.PDF.Command command)
    {
        this.cmd = cmd;
        this.command = command;
    }
}

internal class CommandHelper
{
    public static Command[] Commands = new Command[]
    {
        new Command(PdfMDI.Cmd.CMD.CMD_PDFPREVIEW_ROTATE_SELECTION, pelsaria.PDF.Command.COMMAND_ROTATE_SELECTION)
    };
}
