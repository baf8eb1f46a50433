using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using MOB.Common.Error;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace MILEZO.MOB.Data.Property
{
    /// <summary>
    /// Values go through data contract serialization; renaming members changes the serialized
    /// names.
    /// </summary>
    [DataContract]
    public enum DataType
    {
        [EnumMember]
        String,
        [EnumMember]
        Numeric,
        [EnumMember]
        NumericV2,
        [EnumMember]
        Boolean,
        [EnumMember]
        Date,
        [EnumMember]
        Time,
        [EnumMember]
        DateTime,
        [EnumMember]
        Enum,
        [EnumMember]
        Object,
        [EnumMember]
        Guid,
        [EnumMember]
        Node,
        [EnumMember]
        Address,
        [EnumMember]
        Custom,
        [EnumMember]
        Divider,
        [EnumMember]
        Invalid,
        [EnumMember]
        IntegerObject,
        [EnumMember]
        Header,
        [EnumMember]
        Custom2,
    }

    /// <summary>
    /// Typed form field; Value holds the raw string for every type.
    /// </summary>
    public interface IObjProperty
    {
        ObjMetadata Metadata { get; }
        string Value { get; set; }

        /// <summary>
        /// Call before reading typed values.
        /// </summary>
        void Initialize();
        string GetDisplay();
        /// <summary>
        /// Raw value as IComparable for sorting and comparison.
        /// </summary>
        IComparable GetRawValue();

        /// <summary>
        /// Check if this metadata required value
        /// but Value have no value
        /// </summary>
        bool IsRequiredFieldFillIn();

        /// <summary>
        /// Check if Value is empty.
        /// Consider empty if Type is not Boolean and Value is null or empty string
        /// </summary>
        bool IsEmptyValue();

        /// <summary>
        /// Returns error info for the field.
        /// </summary>
        MobErrorInfo Validate();
    }
    
    #region Specific type of property

    /// <summary>
    /// Address field split into display parts.
    /// </summary>
    public interface ITypeAddressObjProperty : IObjProperty
    {
        bool HasContactName { get; }
        string GetNameDisplay();
        string GetAddress1Display();
        string GetAddress2Display();
        string GetContactNameDisplay();
        string GetContactNumberDisplay();
        string GetContactEmailDisplay();

        /// <summary>
        /// Refresh value in this obj
        /// e.g. Some value may get from other obj greatest score
        /// </summary>
        void Refresh();
    }

    /// <summary>
    /// Boolean field.
    /// </summary>
    public interface ITypeBooleanObjProperty : IObjProperty
    {
        bool? BoolValue { get; set; }
    }

    /// <summary>
    /// Min and Max are ticks; the Tz members are the same values in TzInfo.
    /// </summary>
    public interface ITypeDateTimeObjProperty : IObjProperty, ITypeTimeObjProperty
    {
        /// <summary>
        /// Minimum allow DateTime
        /// </summary>
        long Min { get; set; }

        /// <summary>
        /// Maximum allow DateTime
        /// </summary>
        long Max { get; set; }
        /// <summary>
        /// Null when no date is set.
        /// </summary>
        long? TicksValue { get; set; }

        TimeZoneInfo TzInfo { get; }
        DateTime? TzDateTimeValue { get; set; }
        DateTime TzMin { get; set; }
        DateTime TzMax { get; set; }
    }

    /// <summary>
    /// Enums maps int values to display text.
    /// </summary>
    public interface ITypeEnumObjProperty : IObjProperty
    {
        Dictionary<int, string> Enums { get; }
        int? EnumIntValue { get; set; }
        /// <summary>
        /// Whether values may be combined.
        /// </summary>
        bool Combinable { get; set; }

        /// <summary>
        /// Minimum allow value
        /// </summary>
        int Min { get; set; }

        /// <summary>
        /// Maximum allow value
        /// </summary>
        int Max { get; set; }
    }

    /// <summary>
    /// GUID field.
    /// </summary>
    public interface ITypeGuidObjProperty : IObjProperty
    {
        Guid? GuidValue { get; set; }
    }

    /// <summary>
    /// Node field with a title and subtitle.
    /// </summary>
    public interface ITypeNodeObjProperty : IObjProperty
    {
        string Title { get; set; }
        string SubTitle { get; set; }
    }

    /// <summary>
    /// Converted values are in the display unit; Min and Max limit NumericValue, the converted
    /// bounds limit ConvertedNumericValue.
    /// </summary>
    public interface ITypeNumericObjProperty : IObjProperty
    {
        decimal? ConvertedNumericValue { get; set; }
        decimal? NumericValue { get; set; }

        /// <summary>
        /// Minimum allow NumericValue
        /// </summary>
        decimal? Min { get; set; }

        /// <summary>
        /// Maximum allow NumericValue
        /// </summary>
        decimal? Max { get; set; }

        /// <summary>
        /// Minimum allow ConvertedNumericValue
        /// </summary>
        decimal? ConvertedMin { get; set; }

        /// <summary>
        /// Maximum allow ConvertedNumericValue
        /// </summary>
        decimal? ConvertedMax { get; set; }

        string GetConvertedNumericDisplayValue();
        string GetConvertedNumericDisplayValueWithUnit();
        /// <summary>
        /// Checks the value against the bounds.
        /// </summary>
        bool CheckMinMax();
    }

    /// <summary>
    /// Field that links to other objects by ID.
    /// </summary>
    public interface ITypeObjectObjProperty : IObjProperty
    {
        /// <summary>
        /// ID(s) of the linked object.
        /// </summary>
        string ResourceId { get; }

        /// <summary>
        /// Extras for further data filtration e.g. production type
        /// </summary>
        Dictionary<string, object> Extras { get; set; }
    }

    /// <summary>
    /// Represents an object property whose value can be initialized.
    /// </summary>
    /// <typeparam name="TModel">The model type.</typeparam>
    public interface ITypeObjectPropModelManager<TModel>
    {
        /// <summary>
        /// Gets a model with the specified ID.
        /// </summary>
        /// <param name="id">A string represents the model ID to get.</param>
        /// <returns>A model or null if it is not found.</returns>
        TModel GetData(string id);
    }

    /// <summary>
    /// Min and Max are string length limits.
    /// </summary>
    public interface ITypeStringObjProperty : IObjProperty
    {
        /// <summary>
        /// Minimum allow String Length
        /// </summary>
        int Min { get; set; }

        /// <summary>
        /// Maximum allow String Length
        /// </summary>
        int Max { get; set; }
    }

    /// <summary>
    /// Time field limited by TimeMin and TimeMax.
    /// </summary>
    public interface ITypeTimeObjProperty : IObjProperty
    {
        TimeSpan TimeMin { get; }
        TimeSpan TimeMax { get; }
        TimeSpan? TimeValue { get; set; }
    }

    #endregion Specific type of property

    #region Objects

    /// <summary>
    /// Sync state of a row.
    /// </summary>
    public enum ObjRowStatus
    {
        Normal,
        HasPendingChanges,
        HasFailedChanges,
    }

    #endregion Objects
}
