using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Organizations
{
    /// <summary>
    /// Base Organization input property class.
    /// </summary>
    /// <typeparam name="TObj"></typeparam>
    public abstract class BaseOrganizationProperty<TObj> : BaseTypeObjectObjProperty<TObj, Organization> where TObj : class
    {
		/// <summary>
		/// Resource id
		/// </summary>
		public override string ResourceId { get { return "organizations"; } }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="manager"></param>
		protected BaseOrganizationProperty(ITypeObjectPropModelManager<Organization> manager) : base(manager)
        {
            // Subclasses adjust this instance after the base constructor has run, so it has to be
            // set here.
            Metadata = new ObjMetadata()
            {
                DisplayName = PropertyStrings.OrganizationPropertyName,
                ValueType = DataType.Object,
            };
        }

        /// <summary>
        /// Get string
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override string GetString(Organization obj)
        {
            // A missing organization, for example one not yet synced, is shown as a dash.
            if (obj != null)
                return obj.Name;
            return "-";
        }
    }
}
