/*
 * Declares the shared value types of the client tools: integer enums, a data struct, a form
 * interface and a parameterless delegate. None of them holds logic, so changing a numeric value
 * changes the meaning of any stored or compared integer.
 */
namespace Teltavik.Slp.SlpClientTools
{
    public enum ActiveState : int
    {
        Active = 0,
        Inactive = 1,
        All = 2,
    }

    /// <summary>
    /// Each _End member is one past the highest value, usable as a loop bound.
    /// </summary>
    public enum EditType : int
    {
        /// <summary>
        /// A loop from 0 up to EditType_End (3) visits None as well as Add and Edit, so callers
        /// that want only real edits start at 1.
        /// </summary>
        None = 0,
        Add = 1,
        Edit = 2,
        EditType_End = 3,
    }

    public enum FormatDisFields : int
    {
        /// <summary>
        /// FormatDisFields_End is 5, so a loop from 0 includes None plus the four fields IpAddr to
        /// Server.
        /// </summary>
        None = 0,
        IpAddr = 1,
        Gateway = 2,
        SubNetMask = 3,
        Server = 4,
        FormatDisFields_End = 5,
    }

    public interface IPluListForm
    {
        /// <summary>
        /// Only a getter is required, so implementers decide how the control is created and held.
        /// </summary>
        PluListCtrl PLUList
        {
            get;
        }
    }

    public enum ImageInfoHedder : int
    {
        Info = 0,
        Image = 1,
        mp4 = 2,
    }

    public struct IndexPresetKeyValue
    {
        /// <summary>
        /// As a struct with public fields, assigning it copies all twelve fields, and editing the
        /// copy leaves the source unchanged.
        /// </summary>
        public string m_sName;
        public int m_nCutOffLength;
        /// <summary>
        /// The start and end offsets come as five numbered pairs, 0 to 4.
        /// </summary>
        public int m_nStart0;
        public int m_nStart1;
        public int m_nStart2;
        public int m_nStart3;
        public int m_nStart4;
        public int m_nEnd0;
        public int m_nEnd1;
        public int m_nEnd2;
        public int m_nEnd3;
        public int m_nEnd4;
    }

    /// <summary>
    /// Takes no arguments, so subscribers get no data from the call itself.
    /// </summary>
    public delegate void Net4PresetEventDelegte();

    /// <summary>
    /// Values start at 1 and skip 9. Net4PresetLocNo_End is 11, so it is not a count of locations.
    /// </summary>
    public enum Net4PresetLocNo : int
    {
        Main = 1,
        Right = 2,
        Lower = 3,
        Function = 4,
        Subtotal = 5,
        Operator = 6,
        Selfservice = 7,
        SelfservicePlu = 8,
        SelfserviceSearch = 10,
        Net4PresetLocNo_End = 11,
    }

    public enum RptDateType : int
    {
        Daily = 0,
        Weekly = 1,
        BatchDaily = 2,
        BatchWeekly = 3,
    }

    public enum RptPluType : int
    {
        PLU = 0,
        PriceZone = 1,
        Profit = 2,
        PricerEANCode = 3,
    }

    public enum RptProdType : int
    {
        Hourly = 0,
        Scale = 1,
        Operator = 2,
        BatchProd = 3,
    }

    public enum SelectSetupDataOps : int
    {
        SaveToFile = 0,
        LoadFromFile = 1,
        /// <summary>
        /// Values start at 0, so OperateTyep_End (2) equals the number of operations.
        /// </summary>
        OperateTyep_End = 2,
    }

    public enum SelectionListMode : int
    {
        /// <summary>
        /// The nine modes run 0 to 8 with no gaps.
        /// </summary>
        AddEditDelete = 0,
        Edit = 1,
        Select = 2,
        SelectAddEditDelete = 3,
        SelectAddEdit = 4,
        EditDelete = 5,
        AddEdit = 6,
        ResultOnly = 7,
        ChangeResult = 8,
        SelectionListMode_End = 9,
    }

    public enum SlpLoginType : int
    {
        SetupUtil = 0,
        SlpMain = 1,
        ISupport = 2,
        SlpLoginType_End = 3,
    }

    /// <summary>
    /// Values run 0 to 15 with no gaps. Inserting a member shifts every later field.
    /// </summary>
    public enum WEEKLY_FIELDS : int
    {
        DATE = 0,
        QUANTITY = 1,
        WEIGHT = 2,
        PRICE = 3,
        TARGETWEIGHT = 4,
        UPPERWEIGHT = 5,
        T1WEIGHT = 6,
        T2WEIGHT = 7,
        WARNINGWEIGHT = 8,
        QUANTITYBETT1ANDT2 = 9,
        RATIOBETT1ANDT2 = 10,
        AVERAGEWEIGHT = 11,
        STANDARDDEVIATION = 12,
        /// <summary>
        /// The sales fields follow the statistics fields at 13 to 15.
        /// </summary>
        QUANTITY_SALES = 13,
        WEIGHT_SALES = 14,
        PRICE_SALES = 15,
    }
}
