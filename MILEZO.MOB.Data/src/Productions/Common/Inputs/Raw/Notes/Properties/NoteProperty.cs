/*
 * Binds a note's Note text as a string property. Its Required flag and its Max come from the
 * string metadata, with Max taken from MaxLength.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties
{
    public class NoteProperty
    {
        public static readonly string METADATA_ID = "note";
    }

    public class NoteProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, INote
    {
        protected override string InternalValue
        {
            get { return Obj.Note; }
            set { Obj.Note = value; }
        }

        public NoteProperty(StringPropMetadata propMetaData)
        {
            // Category and DisplayCategory are left unset, so the note is not placed in a daily
            // input section as the consumption fields are.
            Metadata = new ObjMetadata()
            {
                Id = NoteProperty.METADATA_ID,
                Name = NoteProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.NotePropertyName_Note,
                Required = propMetaData.Required,
                ValueType = DataType.String
            };
            Max = propMetaData.MaxLength;
        }
    }
}
