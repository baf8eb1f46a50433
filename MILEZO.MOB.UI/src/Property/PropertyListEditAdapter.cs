/*
 * Shows a list of editable object properties in an Android RecyclerView. Each property gets a row
 * type from its metadata, a layout and holder for that row type, and an input helper that binds
 * and validates it. A per-property helper in mInputHelper takes priority over the default helper
 * for the row type. Edits come back through holder callbacks or the public Update methods. Either
 * way the new value is written to the property and its PropertyEditingState is marked dirty and
 * set to show errors. The row is then revalidated and rebound, and subscribers are told through
 * the PropertyIsDirty, RowClicked and AfterPropertyChanged events.
 */
using Android.Content.Res;
using Android.Media;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property.Holder;
using MOB.Common.Error;
using System;
using System.Collections.Generic;
using Android.Support.V4.Content;
using JavaObjects = Java.Lang;


namespace MILEZO.MOB.UI.Property
{
    /// <summary>
    /// Subclasses supply the data through GetItem. They can also register per-property helpers in
    /// mInputHelper, override the row-type mapping and icons, and replace the click handlers.
    /// </summary>
    public abstract class PropertyListEditAdapter : RecyclerView.Adapter, IPropertyEditableAdapter
    {
        /// <summary>
        /// Per-property input helpers keyed by Metadata.Id. They start empty, so every row falls
        /// back to DefaultInputHelper until a subclass adds an entry. Header and Divider rows
        /// ignore this map.
        /// </summary>
        protected Dictionary<string, IPropertyInputHelper> mInputHelper;

        /// <summary>
        /// One helper per ViewType, filled once in the constructor. There is no entry for
        /// ViewType.Custom, so any lookup of that key through the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        protected Dictionary<ViewType, IPropertyInputHelper> DefaultInputHelper { get; private set; }

        /// <summary>
        /// Editing state per Metadata.Id. An entry is stored only when OnBindViewHolder binds the
        /// row. Before that, GetViewState builds a fresh state on each call. The setter accepts
        /// null, after which every ContainsKey call here throws.
        /// </summary>
        public Dictionary<string, PropertyEditingState> ViewStates { get; set; }

        /// <summary>
        /// Raised with the property and the new dirty flag, from SetPropertyDirty and from
        /// OnPropertyIsDirty.
        /// </summary>
        public event Action<IObjProperty, bool> PropertyIsDirty;
        /// <summary>
        /// Raised by the click handlers with the row position, the row type and the property.
        /// Nothing in the property changes when it fires.
        /// </summary>
        public event Action<int, ViewType, IObjProperty> RowClicked;
        /// <summary>
        /// Raised after an Update method has stored a value, revalidated the row and asked for a
        /// rebind. Text edits from EditTextView_TextChanged do not raise it.
        /// </summary>
        public event Action<IObjProperty> AfterPropertyChanged;

        /// <summary>
        /// Supplies the property at an adapter position. It is called again on each bind,
        /// validation, update and click, so it must return the same object for the same position
        /// between notifications.
        /// </summary>
        protected abstract IObjProperty GetItem(int position);

        protected PropertyListEditAdapter()
        {
            this.mInputHelper = new Dictionary<string, IPropertyInputHelper>();
            this.ViewStates = new Dictionary<string, PropertyEditingState>();

            // Fourteen row types get a default helper. Adding a row type to GetItemViewType or
            // OnCreateViewHolder without adding it here makes Validate and the bind methods throw
            // for that type.
            this.DefaultInputHelper = new Dictionary<ViewType, IPropertyInputHelper>();
            this.DefaultInputHelper.Add(ViewType.Header, new HeaderInputHelper());
            this.DefaultInputHelper.Add(ViewType.String, new StringInputHelper());
            this.DefaultInputHelper.Add(ViewType.Numeric, new NumericInputHelper());
            this.DefaultInputHelper.Add(ViewType.NumericV2, new NumericV2InputHelper());
            this.DefaultInputHelper.Add(ViewType.Object, new ObjectInputHelper());
            this.DefaultInputHelper.Add(ViewType.Enum, new EnumInputHelper());
            this.DefaultInputHelper.Add(ViewType.Node, new NodeInputHelper());
            this.DefaultInputHelper.Add(ViewType.Boolean, new BooleanInputHelper());
            this.DefaultInputHelper.Add(ViewType.Date, new DateInputHelper());
            this.DefaultInputHelper.Add(ViewType.DateTime, new DateTimeInputHelper());
            this.DefaultInputHelper.Add(ViewType.Time, new TimeInputHelper());
            this.DefaultInputHelper.Add(ViewType.ReadOnly, new ReadOnlyInputHelper());
            this.DefaultInputHelper.Add(ViewType.Address, new AddressInputHelper());
            this.DefaultInputHelper.Add(ViewType.Divider, new DividerInputHelper());
        }

        #region "Override Methods"
        /// <summary>
        /// RecyclerView calls this, and it is also called from OnBindViewHolder and Validate. It
        /// delegates to the virtual overload so subclasses can change the mapping for a given
        /// property.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            IObjProperty property = this.GetItem(position);
            return this.GetItemViewType(position, property);
        }

        /// <summary>
        /// Maps property metadata to a row type. Read-only properties collapse to three outcomes,
        /// for example a read-only Date becomes ReadOnly while an editable Date becomes Date. This
        /// base mapping never yields Header, so header rows exist only if an overriding subclass
        /// returns that value.
        /// </summary>
        protected virtual int GetItemViewType(int position, IObjProperty property)
        {
            ViewType viewType;

            // Read only fields
            if (property.Metadata.ReadOnly)
            {
                if (property.Metadata.ValueType == DataType.Address)
                {
                    viewType = ViewType.Address;
                }
                else if (property.Metadata.ValueType == DataType.Custom2)
                {
                    viewType = ViewType.Custom;
                }
                else
                {
                    viewType = ViewType.ReadOnly;
                }
                return (int)viewType;
            }

            // else - read write fields
            switch (property.Metadata.ValueType)
            {
                case DataType.Object:
                    viewType = ViewType.Object;
                    break;
                case DataType.Node:
                    viewType = ViewType.Node;
                    break;
                case DataType.Boolean:
                    viewType = ViewType.Boolean;
                    break;
                case DataType.Date:
                    viewType = ViewType.Date;
                    break;
                case DataType.DateTime:
                    viewType = ViewType.DateTime;
                    break;
                case DataType.Time:
                    viewType = ViewType.Time;
                    break;
                case DataType.Enum:
                    viewType = ViewType.Enum;
                    break;
                case DataType.Numeric:
                    viewType = ViewType.Numeric;
                    break;
                case DataType.NumericV2:
                    viewType = ViewType.NumericV2;
                    break;
                // Custom properties reuse the Object row, so they open through ObjectView_Clicked
                // and report ViewType.Object in RowClicked.
                case DataType.Custom:
                    viewType = ViewType.Object;
                    break;
                case DataType.String:
                    viewType = ViewType.String;
                    break;
                case DataType.Address:
                    viewType = ViewType.Address;
                    break;
                // Custom2 maps to ViewType.Custom, which OnCreateViewHolder, OnBindViewHolder and
                // DefaultInputHelper have no case for. A subclass would need to handle it.
                case DataType.Custom2:
                    viewType = ViewType.Custom;                    
                    break;
                case DataType.Divider:
                    viewType = ViewType.Divider;
                    break;

                // Any value type not listed, including one added to DataType later, falls back to
                // a plain string row.
                default:
                    viewType = ViewType.String;
                    break;
            }

            return (int)viewType;
        }
        #endregion

        /// <summary>
        /// Returns the stored state for the property's Id. If none is stored, it builds a new one
        /// without adding it to ViewStates. Changes made to that new object survive only if the
        /// caller stores it, as OnBindViewHolder does.
        /// </summary>
        protected PropertyEditingState GetViewState(IObjProperty property)
        {
            PropertyEditingState viewState;
            if (this.ViewStates.ContainsKey(property.Metadata.Id))
            {
                viewState = this.ViewStates[property.Metadata.Id];
            }
            else
            {
                // Required and optional properties get the same state except for the last
                // constructor argument: false for required, true for optional. Both start with the
                // icon from GetIconResource, which is -1 unless a subclass overrides it.
                if (property.Metadata.Required)
                {
                    viewState = new PropertyEditingState(property.Metadata.Id, this.GetIconResource(property.Metadata.Id), false, false);
                }
                else
                {
                    viewState = new PropertyEditingState(property.Metadata.Id, this.GetIconResource(property.Metadata.Id), false, true);
                }
            }

            return viewState;
        }

        #region "Bind Methods"

        /// <summary>
        /// Binding follows four steps. It picks the row type, gets or creates the view state and
        /// stores it in ViewStates, validates, and then hands off to the bind method for that row
        /// type.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int viewType = this.GetItemViewType(position);
            IObjProperty property = this.GetItem(position);
            PropertyEditingState viewState = this.GetViewState(property);
            // Storing the state here is what lets later calls to SetPropertyDirty and
            // SetPropertyShowErrorMessage persist. GetViewState alone does not add entries.
            this.ViewStates[viewState.Id] = viewState;

            // Validate the data
            this.Validate(position);
            
            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                    this.BindHeaderRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.String:
                    this.BindStringRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.Numeric:
                    this.BindNumericRowView(holder, viewType, property, viewState);
                    break;
                case ViewType.NumericV2:
                    this.BindNumericRow2View(holder, viewType, property, viewState);
                    break;

                case ViewType.Object:
                    this.BindObjectRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.Enum:
                    this.BindEnumRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.Node:
                    this.BindNodeRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.Boolean:
                    this.BindBooleanRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.Date:
                    this.BindDateRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.DateTime:
                    this.BindDateTimeRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.Time:
                    this.BindTimeRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.ReadOnly:
                    this.BindReadOnlyRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.Address:
                    this.BindAddressRowView(holder, viewType, property, viewState);
                    break;

                case ViewType.Divider:
                    this.BindDividerRowView(holder, viewType, property, viewState);
                    break;

                // Row types without a case, such as Custom, are left unbound.
                default:
                    return;
            }
        }

        /// <summary>
        /// Every bind method below has the same shape. The holder is cast to the class
        /// OnCreateViewHolder created for this row type, and a wrong class gives null and a
        /// NullReferenceException. The helper comes from mInputHelper if the Id is registered,
        /// otherwise from the default for the row type. Bind is then called between Uninitialize
        /// and Initialize on the holder, and that order should be kept.
        /// </summary>
        private void BindReadOnlyRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as BaseItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];
            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        private void BindTimeRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as BaseItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];
            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        private void BindDateRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as BaseItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];
            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }


        private void BindDateTimeRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as BaseItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];
            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        /// <summary>
        /// Casts to BooleanItemHolder, the holder created for Boolean rows with Switch_CheckChanged
        /// as its callback.
        /// </summary>
        private void BindBooleanRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as BooleanItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];
            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        private void BindNodeRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as BaseItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];
            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        private void BindEnumRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as BaseItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];
            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        private void BindObjectRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as BaseItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];
            
            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        private void BindNumericRow2View(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as BaseItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];

            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        private void BindNumericRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as BaseItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];

            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        /// <summary>
        /// Casts to StringItemHolder. EditTextView_TextChanged repeats this same bind sequence on
        /// the holder after each text change.
        /// </summary>
        private void BindStringRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as StringItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];
            
            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        /// <summary>
        /// Header rows always use the default HeaderInputHelper. A per-property entry in
        /// mInputHelper is not consulted.
        /// </summary>
        private void BindHeaderRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as HeaderItemHolder;
            IPropertyInputHelper helper = this.DefaultInputHelper[(ViewType)viewType];
            
            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        private void BindAddressRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as AddressItemHolder;
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];

            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }

        /// <summary>
        /// Divider rows, like headers, bypass mInputHelper and always use DividerInputHelper.
        /// </summary>
        private void BindDividerRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            var itemHolder = holder as DividerItemHolder;
            IPropertyInputHelper helper = this.DefaultInputHelper[(ViewType)viewType];

            itemHolder.Uninitialize();
            helper.Bind(itemHolder, property, viewState);
            itemHolder.Initialize();
        }
        #endregion

        #region "Create"
        /// <summary>
        /// Inflates the layout for the row type and wraps it in the matching holder class, which
        /// the bind methods later cast back to. Nine row types share list_edit_row_default with a
        /// BaseItemHolder and differ only in the click callback passed in. Any unlisted type
        /// returns a null holder.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;
            RecyclerView.ViewHolder holder;

            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_header, parent, false);
                    holder = new HeaderItemHolder(itemView);
                    break;

                case ViewType.String:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_string, parent, false);
                    // The text-changed callback edits the property directly while the user types.
                    // It does not go through UpdateStringProperty.
                    holder = new StringItemHolder(itemView, this.EditTextView_TextChanged);
                    break;

                case ViewType.Numeric:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_default, parent, false);
                    holder = new BaseItemHolder(itemView, this.NumericView_Clicked);
                    break;

                case ViewType.NumericV2:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_default, parent, false);
                    holder = new BaseItemHolder(itemView, this.NumericV2View_Clicked);
                    break;

                case ViewType.Object:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_default, parent, false);
                    holder = new BaseItemHolder(itemView, this.ObjectView_Clicked);
                    break;

                case ViewType.Enum:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_default, parent, false);
                    holder = new BaseItemHolder(itemView, this.EnumView_Clicked);
                    break;

                case ViewType.Node:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_default, parent, false);
                    holder = new BaseItemHolder(itemView, this.NodeView_Clicked);
                    break;

                case ViewType.Boolean:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_boolean, parent, false);
                    holder = new BooleanItemHolder(itemView, this.Switch_CheckChanged);
                    break;

                case ViewType.Date:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_default, parent, false);
                    holder = new BaseItemHolder(itemView, this.DateView_Clicked);
                    break;

                case ViewType.DateTime:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_default, parent, false);
                    holder = new BaseItemHolder(itemView, this.DateTimeView_Clicked);
                    break;

                case ViewType.Time:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_default, parent, false);
                    holder = new BaseItemHolder(itemView, this.TimeView_Clicked);
                    break;

                case ViewType.ReadOnly:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_default, parent, false);
                    // Read-only rows get a holder with a null callback, so tapping them raises no
                    // RowClicked.
                    holder = new BaseItemHolder(itemView, null);
                    break;

                case ViewType.Address:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_address, parent, false);
                    holder = new AddressItemHolder(itemView, this.AddressView_Clicked);
                    break;

                case ViewType.Divider:
                    itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.list_edit_row_divider, parent, false);
                    holder = new DividerItemHolder(itemView);
                    break;

                default:
                    itemView = null;
                    holder = null;
                    break;
            }
            return holder;
        }
        #endregion

        #region "Update Value"
        /// <summary>
        /// All Update methods share one pattern. They cast the item at the position to the expected
        /// property interface, and if the cast fails they return false and change nothing.
        /// Otherwise they store the value, mark the row dirty and error-visible, and then run
        /// HandleAfterPropertyChanged.
        /// </summary>
        public virtual bool UpdateStringProperty(int position, string value)
        {
            var prop = this.GetItem(position) as ITypeStringObjProperty;
            if (prop != null)
            {
                prop.Value = value;
                this.SetPropertyDirty(prop, true);
                this.SetPropertyShowErrorMessage(prop, true);
                this.HandleAfterPropertyChanged(position, prop);
                return true;
            }
            return false;
        }

        public virtual bool UpdateEnumProperty(int position, int value)
        {
            var prop = this.GetItem(position) as ITypeEnumObjProperty;
            if (prop != null)
            {
                prop.EnumIntValue = value;
                this.SetPropertyDirty(prop, true);
                this.SetPropertyShowErrorMessage(prop, true);
                this.HandleAfterPropertyChanged(position, prop);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The decimal goes into ConvertedNumericValue rather than a raw value field.
        /// UpdateNumericV2Property writes the same member through the same interface.
        /// </summary>
        public virtual bool UpdateNumericProperty(int position, decimal value)
        {
            var prop = this.GetItem(position) as ITypeNumericObjProperty;
            if (prop != null)
            {
				prop.ConvertedNumericValue = value;
                this.SetPropertyDirty(prop, true);
                this.SetPropertyShowErrorMessage(prop, true);
                this.HandleAfterPropertyChanged(position, prop);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Same interface and member as UpdateNumericProperty. The two differ only in which row
        /// type usually calls them.
        /// </summary>
        public virtual bool UpdateNumericV2Property(int position, decimal value)
        {
            var prop = this.GetItem(position) as ITypeNumericObjProperty;
            if (prop != null)
            {
                prop.ConvertedNumericValue = value;
                this.SetPropertyDirty(prop, true);
                this.SetPropertyShowErrorMessage(prop, true);
                this.HandleAfterPropertyChanged(position, prop);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Also reached from Switch_CheckChanged, so a switch toggle goes through the full update
        /// path, including NotifyItemChanged and AfterPropertyChanged.
        /// </summary>
        public virtual bool UpdateBooleanProperty(int position, bool value)
        {
            var prop = this.GetItem(position) as ITypeBooleanObjProperty;
            if (prop != null)
            {
                prop.BoolValue = value;
                this.SetPropertyDirty(prop, true);
                this.SetPropertyShowErrorMessage(prop, true);
                this.HandleAfterPropertyChanged(position, prop);
                return true;
            }
            return false;
        }

        public virtual bool UpdateObjectProperty(int position, string value)
        {
            var prop = this.GetItem(position) as ITypeObjectObjProperty;
            if (prop != null)
            {
                prop.Value = value;
                this.SetPropertyDirty(prop, true);
                this.SetPropertyShowErrorMessage(prop, true);
                this.HandleAfterPropertyChanged(position, prop);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The long is read as DateTime ticks of 100 nanoseconds each, so 864000000000 ticks is
        /// exactly one day. Values outside the DateTime range throw ArgumentOutOfRangeException
        /// before anything is marked dirty.
        /// </summary>
        public virtual bool UpdateDateTimeProperty(int position, long value)
        {
            var prop = this.GetItem(position) as ITypeDateTimeObjProperty;
            if (prop != null)
            {
                // DateTimeKind.Unspecified attaches no time zone, so no conversion is applied to
                // the ticks.
                prop.TzDateTimeValue = new DateTime(value, DateTimeKind.Unspecified);
                this.SetPropertyDirty(prop, true);
                this.SetPropertyShowErrorMessage(prop, true);
                this.HandleAfterPropertyChanged(position, prop);
                return true;
            }
            return false;
        }

        public virtual bool UpdateTimeProperty(int position, TimeSpan value)
        {
            var prop = this.GetItem(position) as ITypeTimeObjProperty;
            if (prop != null)
            {
                prop.TimeValue = value;
                this.SetPropertyDirty(prop, true);
                this.SetPropertyShowErrorMessage(prop, true);
                this.HandleAfterPropertyChanged(position, prop);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empty hook that subclasses can override to react to a list of changed property Ids.
        /// Nothing in this class calls it.
        /// </summary>
        public virtual void NotifyPropertyChanged(List<string> propChangedList)
        {
        }

        /// <summary>
        /// Validation runs before NotifyItemChanged, so the rebind shows the new result. The event
        /// fires last, once the row has already been queued for redraw.
        /// </summary>
        protected void HandleAfterPropertyChanged(int position, IObjProperty prop)
        {
            this.Validate(position);
            this.NotifyItemChanged(position);
            this.AfterPropertyChanged?.Invoke(prop);
        }

        /// <summary>
        /// Changes only the state that GetViewState returns. If the row was never bound and its
        /// state is not in ViewStates, the flag is set on a temporary object. The event is raised
        /// in both cases.
        /// </summary>
        protected virtual void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            PropertyEditingState viewState = this.GetViewState(property);
            viewState.IsDirty = isDirty;

            this.PropertyIsDirty?.Invoke(property, isDirty);
        }

        /// <summary>
        /// Works like SetPropertyDirty but raises no event.
        /// </summary>
        protected virtual void SetPropertyShowErrorMessage(IObjProperty property, bool isShowErrorMessage)
        {
            PropertyEditingState viewState = this.GetViewState(property);
            viewState.IsShowErrorMessage = isShowErrorMessage;
        }
        #endregion

        #region "Helpers"
        /// <summary>
        /// Default icon for a property Id. Returning -1 is passed straight into new
        /// PropertyEditingState objects.
        /// </summary>
        protected virtual int GetIconResource(string id)
        {
            return -1;
        }

        /// <summary>
        /// Validates one row with the helper the bind methods would pick for it, and returns the
        /// helper's error info. The helper may return null. Callers outside the adapter can use
        /// this to check a position, since the method is public.
        /// </summary>
        public virtual MobErrorInfo Validate(int position)
        {
            MobErrorInfo errorInfo = null;
            IObjProperty property = this.GetItem(position);
            int viewType = this.GetItemViewType(position);
            
            // Validate
            PropertyEditingState viewState = this.GetViewState(property);
            // Unlike the Header and Divider bind methods, this lookup consults mInputHelper for
            // every row type.
            IPropertyInputHelper helper = this.mInputHelper.ContainsKey(property.Metadata.Id) ? this.mInputHelper[property.Metadata.Id] : this.DefaultInputHelper[(ViewType)viewType];
            errorInfo = helper.Validate(property, viewState);
            
            return errorInfo;
        }
        #endregion

        #region "Event handlers"
        /// <summary>
        /// Called by the string holder as the text changes. The text is stored in the property,
        /// which is marked dirty and error-visible and then validated. The same holder is rebound
        /// in place between Uninitialize and Initialize rather than through NotifyItemChanged.
        /// AfterPropertyChanged is not raised for these edits.
        /// </summary>
        private void EditTextView_TextChanged(StringItemHolder viewHolder, int position, TextChangedEventArgs e)
        {
            var prop = this.GetItem(position) as ITypeStringObjProperty;
            if (prop != null)
            {
                prop.Value = e.Text.ToString();
                this.SetPropertyDirty(prop, true);
                this.SetPropertyShowErrorMessage(prop, true);
                this.Validate(position);

                PropertyEditingState viewState = this.GetViewState(prop);
                // The fallback is fixed to ViewType.String because this callback is only wired to
                // StringItemHolder rows.
                IPropertyInputHelper helper = this.mInputHelper.ContainsKey(prop.Metadata.Id) ? this.mInputHelper[prop.Metadata.Id] : this.DefaultInputHelper[ViewType.String];
                viewHolder.Uninitialize();
                helper.Bind(viewHolder, prop, viewState);
                viewHolder.Initialize();
            }
        }

        /// <summary>
        /// Forwards the new checked state to UpdateBooleanProperty. That method does the type check
        /// and returns false for a non-boolean item.
        /// </summary>
        private void Switch_CheckChanged(BooleanItemHolder viewHolder, int position, CompoundButton.CheckedChangeEventArgs e)
        {
            var prop = this.GetItem(position) as ITypeBooleanObjProperty;
            this.UpdateBooleanProperty(position, e.IsChecked);
        }

        /// <summary>
        /// Each click handler only raises RowClicked with its own ViewType, even when the row came
        /// from another DataType. For example, a Custom property arrives as ViewType.Object.
        /// Subclasses can override any handler.
        /// </summary>
        protected virtual void NumericView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
        {
            this.RowClicked?.Invoke(position, ViewType.Numeric, this.GetItem(position));
        }

        protected virtual void NumericV2View_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
        {
            this.RowClicked?.Invoke(position, ViewType.NumericV2, this.GetItem(position));
        }

        protected virtual void ObjectView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
        {
            this.RowClicked?.Invoke(position, ViewType.Object, this.GetItem(position));
        }

        protected virtual void EnumView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
        {
            this.RowClicked?.Invoke(position, ViewType.Enum, this.GetItem(position));
        }

        protected virtual void NodeView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
        {
            this.RowClicked?.Invoke(position, ViewType.Node, this.GetItem(position));
        }

        protected virtual void DateTimeView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
        {
            this.RowClicked?.Invoke(position, ViewType.DateTime, this.GetItem(position));
        }

        protected virtual void DateView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
        {
            this.RowClicked?.Invoke(position, ViewType.Date, this.GetItem(position));
        }

        protected virtual void TimeView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
        {
            this.RowClicked?.Invoke(position, ViewType.Time, this.GetItem(position));
        }

        /// <summary>
        /// Takes an AddressItemHolder because Address rows use their own holder class. Read-only
        /// Address rows get this handler too.
        /// </summary>
        protected virtual void AddressView_Clicked(AddressItemHolder viewHolder, int position, EventArgs e)
        {
            this.RowClicked?.Invoke(position, ViewType.Address, this.GetItem(position));
        }

        /// <summary>
        /// Raises PropertyIsDirty without touching any view state. Subclasses use it because an
        /// event can only be invoked from the class that declares it.
        /// </summary>
        protected void OnPropertyIsDirty(IObjProperty property, bool isDirty)
        {
            this.PropertyIsDirty?.Invoke(property, isDirty);
        }
        #endregion
    }
}
