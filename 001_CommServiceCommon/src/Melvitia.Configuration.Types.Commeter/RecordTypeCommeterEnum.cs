/*
 * Commeter record-area state: AllEmpty (value 0) or SomeRecords (value 1).
 */
namespace Melvitia.Configuration.Types.Commeter
{
    public enum RecordTypeCommeterEnum
    {
        AllEmpty = 0,
        SomeRecords
    }
}
