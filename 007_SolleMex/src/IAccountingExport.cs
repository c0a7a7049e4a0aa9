/*
 * Contract for an accounting export: a target path, a setup call, posting records and writing
 * personal accounts.
 */
namespace SolleMex
{
    using SolleMex.Schema;

    public interface IAccountingExport
    {
        void Initialize();
        bool Post(cPostingRecord postingRecord);
        string ExportPath { get; set; }
        bool WritePersonalAccountToFile(cPostingRecord postingRecord);
    }
}
