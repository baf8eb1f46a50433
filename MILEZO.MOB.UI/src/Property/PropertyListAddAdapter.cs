using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property.Holder;
using MOB.Common.Error;
using System;
using System.Collections.Generic;
using Android.Text;
using Android.Widget;

namespace MILEZO.MOB.UI.Property
{
	/// <summary>
	/// The RecyclerView adapter to handle Property list
	/// The adapter will inherit this and implment GetItem
	/// </summary>
	public abstract class PropertyListAddAdapter : RecyclerView.Adapter, IPropertyEditableAdapter
	{

		/// <summary>
		/// This hold who to input for an input
		/// </summary>
		protected Dictionary<string, IPropertyInputHelper> mInputHelper;

		/// <summary>
		/// Get the data in a given position
		/// </summary>
		/// <param name="position">the location of the data</param>
		/// <returns>the property</returns>
		protected abstract IObjProperty GetItem(int position);
		/// <summary>
		/// the state of property nav block <see cref="PropertyEditingState"/>
		/// </summary>
		public Dictionary<string, PropertyEditingState> ViewStates { get; set; }
		/// <summary>
		/// the login to decide this viewtype should use what input helper 
		/// </summary>
		protected Dictionary<ViewType, IPropertyInputHelper> DefaultInputHelper { get; private set; }

		/// <summary>
		/// the even to indicate the property data has been changed
		/// true - dirty, false - clean
		/// </summary>
		public event Action<IObjProperty, bool> PropertyIsDirty;
		/// <summary>
		/// the event to indicate the block has been clicked
		/// </summary>
		public event Action<int, ViewType, IObjProperty> RowClicked;
		/// <summary>
		/// the event to indicate the property has been changed
		/// </summary>
		public event Action<IObjProperty> AfterPropertyChanged;

		/// <summary>
		/// Every view type that OnCreateViewHolder can build has a default helper here, so the
		/// lookup by view type in the bind methods finds an entry for each of them. ViewType.Custom
		/// has no entry and no holder.
		/// </summary>
		protected PropertyListAddAdapter()
		{
			mInputHelper = new Dictionary<string, IPropertyInputHelper>();
			ViewStates = new Dictionary<string, PropertyEditingState>();
			DefaultInputHelper = new Dictionary<ViewType, IPropertyInputHelper>();

			// Dictionary.Add throws on a duplicate key, so each view type may be registered only
			// once. A subclass that wants to replace one must set the entry by index or use
			// mInputHelper per property id.
			DefaultInputHelper.Add(ViewType.Header, new HeaderInputHelper());
			DefaultInputHelper.Add(ViewType.String, new StringInputHelper());
			DefaultInputHelper.Add(ViewType.Numeric, new NumericInputHelper());
			DefaultInputHelper.Add(ViewType.NumericV2, new NumericV2InputHelper());
			DefaultInputHelper.Add(ViewType.Object, new ObjectInputHelper());
			DefaultInputHelper.Add(ViewType.Enum, new EnumInputHelper());
			DefaultInputHelper.Add(ViewType.Node, new NodeInputHelper());
			DefaultInputHelper.Add(ViewType.Boolean, new BooleanInputHelper());
			DefaultInputHelper.Add(ViewType.Date, new DateInputHelper());
			DefaultInputHelper.Add(ViewType.DateTime, new DateTimeInputHelper());
			DefaultInputHelper.Add(ViewType.Time, new TimeInputHelper());
			DefaultInputHelper.Add(ViewType.ReadOnly, new ReadOnlyInputHelper());
			DefaultInputHelper.Add(ViewType.Address, new AddressInputHelper());
			DefaultInputHelper.Add(ViewType.Divider, new DividerInputHelper());
		}

		/// <summary>
		/// Get the view type of a given position
		/// </summary>
		/// <param name="position">the position to display</param>
		/// <returns></returns>
		public override int GetItemViewType(int position)
		{
			// This is called on every bind and every validate, so GetItem must be cheap and must
			// return the same property for a position until the list is notified of a change.
			return GetItemViewType(position, GetItem(position));
		}
		/// <summary>
		/// Get the view type of a given position
		/// </summary>
		/// <param name="position">the position to display</param>
		/// <param name="property">the property to determine the view type</param>
		/// <returns></returns>
		protected virtual int GetItemViewType(int position, IObjProperty property)
		{
			// String is the fallback for any DataType that has no case below, so an unknown
			// editable type gets a text row.
			ViewType type = ViewType.String;
			// Read-only is checked first. An editable-looking type such as Boolean or Date that is
			// marked read-only shows as a plain ReadOnly row, except for Address and Divider.
			if (property.Metadata.ReadOnly)
			{
				if (property.Metadata.ValueType == DataType.Address)
				{
					type = ViewType.Address;
					return (int)type;
				}
				else if (property.Metadata.ValueType == DataType.Divider)
				{
					// Dividers map to ViewType.Custom, which neither OnCreateViewHolder nor
					// OnBindViewHolder handles. A subclass that shows Divider data has to override
					// both for Custom.
					type = ViewType.Custom;
					return (int)type;
				}
				else
				{
					type = ViewType.ReadOnly;
					return (int)type;
				}
			}
			else
			{
				switch (property.Metadata.ValueType)
				{
					case DataType.Boolean:
						type = ViewType.Boolean;
						break;
					case DataType.Date:
						type = ViewType.Date;
						break;
					case DataType.DateTime:
						type = ViewType.DateTime;
						break;
					case DataType.Time:
						type = ViewType.Time;
						break;
					case DataType.Enum:
						type = ViewType.Enum;
						break;
					case DataType.IntegerObject:
					case DataType.Object:
						type = ViewType.Object;
						break;
					case DataType.Node:
						type = ViewType.Node;
						break;
					case DataType.Numeric:
						type = ViewType.Numeric;
						break;
					case DataType.NumericV2:
						type = ViewType.NumericV2;
						break;
					case DataType.String:
						type = ViewType.String;
						break;
					case DataType.Divider:
						type = ViewType.Custom;
						break;
					case DataType.Address:
						type = ViewType.Address;
						break;
					case DataType.Custom:
						type = ViewType.Custom;
						break;
					// A Header data type maps to ViewType.Header, and Divider data maps to
					// Custom. The Divider names do not line up, so keep this pairing if either enum
					// changes.
					case DataType.Header:
						type = ViewType.Header;
						break;
				}
			}
			return (int)type;
		}
		/// <summary>
		/// get the view state for a given item view
		/// </summary>
		/// <param name="property">the property</param>
		/// <returns></returns>
		protected PropertyEditingState GetViewState(IObjProperty property)
		{
			// The state stays keyed by Metadata.Id, so two properties that share an Id share one
			// state object.
			PropertyEditingState propertyEditingState;
			// A state that is missing here is built fresh and is not stored. Changes made to it
			// only persist once OnBindViewHolder has put it into ViewStates.
			if (ViewStates.ContainsKey(property.Metadata.Id))
			{
				propertyEditingState = ViewStates[property.Metadata.Id];
			}
			else
			{
				// The last argument seems to be the no-error flag. A required field starts as
				// failing but hides its message until the user edits it, and an optional field
				// starts as passing.
				if (property.Metadata.Required)
				{
					//if needed, with error because it's empty but not shwoing the error message
					propertyEditingState = new PropertyEditingState(property.Metadata.Id,
						-1, false, false);
				}
				else
				{
					// will not have an error
					propertyEditingState = new PropertyEditingState(property.Metadata.Id,
						-1, false, true);
				}
			}
			return propertyEditingState;
		}
		/// <summary>
		/// assigne a view to a holder in a given postion
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="position">the position of the view holder is presented</param>
		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewType = GetItemViewType(position);
			var property = GetItem(position);
			var state = GetViewState(property);
			// The state has to be stored before Validate runs, because Validate calls GetViewState
			// again and writes ErrorInfo into that same object. The bind below then sees the fresh
			// error.
			ViewStates[state.Id] = state;
			Validate(position);
			// ViewType.Custom and any unlisted type fall through without binding, so their rows
			// keep whatever the recycled holder showed before.
			switch ((ViewType)viewType)
			{
				case ViewType.Header:
					BindHeaderRowView(holder, viewType, property, state);
					break;
				case ViewType.String:
					BindStringRowView(holder, viewType, property, state);
					break;
				case ViewType.Numeric:
					BindNumericRowView(holder, viewType, property, state);
					break;
				case ViewType.NumericV2:
					BindNumericRow2View(holder, viewType, property, state);
					break;
				case ViewType.Object:
					BindObjectRowView(holder, viewType, property, state);
					break;
				case ViewType.Enum:
					BindEnumRowView(holder, viewType, property, state);
					break;
				case ViewType.Node:
					BindNodeRowView(holder, viewType, property, state);
					break;
				case ViewType.Boolean:
					BindBooleanRowView(holder, viewType, property, state);
					break;
				case ViewType.Date:
					BindDateRowView(holder, viewType, property, state);
					break;
				case ViewType.DateTime:
					BindDateTimeRowView(holder, viewType, property, state);
					break;
				case ViewType.Time:
					BindTimeRowView(holder, viewType, property, state);
					break;
				case ViewType.ReadOnly:
					BindReadOnlyRowView(holder, viewType, property, state);
					break;
				case ViewType.Address:
					BindAddressRowView(holder, viewType, property, state);
					break;
				case ViewType.Divider:
					BindDividerRowView(holder, viewType, property, state);
					break;

			}
		}
		/// <summary>
		/// Bind the read only view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindReadOnlyRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as BaseItemHolder;
			// An entry in mInputHelper for this property's Id takes priority over the default for
			// its view type. This lets one field get its own binding and validation.
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			// Listeners are detached before binding so that setting the widget values does not
			// raise change events and write back into the property. They are attached again only
			// after the row shows the new data.
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();

		}
		/// <summary>
		/// Bind the time view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindTimeRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as BaseItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Bind the date time view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindDateTimeRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as BaseItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Bind the date view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindDateRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as BaseItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Bind the boolean view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindBooleanRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			// This cast to BooleanItemHolder yields null for any other holder type, and the next
			// line would then throw. The view type and holder must stay paired as
			// OnCreateViewHolder pairs them.
			var itemHolder = holder as BooleanItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Bind the node view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindNodeRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as BaseItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Bind the enum view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindEnumRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as BaseItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Bind the object view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindObjectRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as BaseItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Bind the number V2 view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindNumericRow2View(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as BaseItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Bind the numeric view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindNumericRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as BaseItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Bind the string view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindStringRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as StringItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			//need add that because when row recycled doesn't call OnViewDetachedFromWindow
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();

		}
		/// <summary>
		/// Bind the header view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindHeaderRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as HeaderItemHolder;
			// Header rows always use the default helper, and any entry in mInputHelper for a
			// header's Id is ignored. The same applies to divider rows.
			var inputHelper = DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(holder, property, viewState);
			itemHolder.Initialize();

		}
		/// <summary>
		/// Bind the address view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindAddressRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as AddressItemHolder;
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Bind the divider view
		/// </summary>
		/// <param name="holder">the view holder</param>
		/// <param name="viewType">the view type</param>
		/// <param name="property">the property</param>
		/// <param name="viewState">the view state</param>
		private void BindDividerRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var itemHolder = holder as DividerItemHolder;
			var inputHelper = DefaultInputHelper[(ViewType)viewType];
			itemHolder.Uninitialize();
			inputHelper.Bind(itemHolder, property, viewState);
			itemHolder.Initialize();
		}
		/// <summary>
		/// Indicate how to cealte a viewholder
		/// and gvie each view holer different event handler
		/// </summary>
		/// <param name="parent">the parent viewgroup</param>
		/// <param name="viewType">the view type</param>
		/// <returns></returns>
		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// The layouts are inflated with attachToRoot false, because RecyclerView attaches the
			// row itself. Attaching it here would add the row twice.
			View view;
			RecyclerView.ViewHolder viewHolder;
			ViewType type = (ViewType)viewType;
			switch (type)
			{
				case ViewType.Header:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_header, parent, false);
					viewHolder = new HeaderItemHolder(view);
					break;
				case ViewType.String:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_string, parent, false);
					viewHolder = new StringItemHolder(view, EditTextView_TextChanged);
					break;
				case ViewType.Numeric:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_default, parent, false);
					viewHolder = new BaseItemHolder(view, NumericView_Clicked);
					break;
				case ViewType.NumericV2:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_default, parent, false);
					viewHolder = new BaseItemHolder(view, NumericV2View_Clicked);
					break;
				case ViewType.Object:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_default, parent, false);
					viewHolder = new BaseItemHolder(view, ObjectView_Clicked);
					break;
				case ViewType.Enum:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_default, parent, false);
					viewHolder = new BaseItemHolder(view, EnumView_Clicked);
					break;
				case ViewType.Node:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_default, parent, false);
					viewHolder = new BaseItemHolder(view, NodeView_Clicked);
					break;
				case ViewType.Boolean:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_boolean, parent, false);
					viewHolder = new BooleanItemHolder(view, Switch_CheckChanged);
					break;
				case ViewType.Date:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_default, parent, false);
					viewHolder = new BaseItemHolder(view, DateView_Clicked);
					break;
				case ViewType.DateTime:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_default, parent, false);
					viewHolder = new BaseItemHolder(view, DateTimeView_Clicked);
					break;
				case ViewType.Time:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_default, parent, false);
					viewHolder = new BaseItemHolder(view, TimeView_Clicked);
					break;
				case ViewType.ReadOnly:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_default, parent, false);
					viewHolder = new BaseItemHolder(view, null);
					break;
				case ViewType.Address:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_address, parent, false);
					viewHolder = new AddressItemHolder(view, AddressView_Clicked);
					break;
				case ViewType.Divider:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_divider, parent, false);
					viewHolder = new DividerItemHolder(view);
					break;
				// Any unhandled type, including Custom, returns null. RecyclerView does not accept
				// a null holder, so a subclass must create holders for those types.
				default:
					view = null;
					viewHolder = null;
					break;
			}
			return viewHolder;
		}
		/// <summary>
		/// update the string value to the position
		/// </summary>
		/// <param name="position">the view is shwown in</param>
		/// <param name="value">the string value</param>
		/// <returns></returns>
		public virtual bool UpdateStringProperty(int position, string value)
		{
			// This returns false and changes nothing when the item at this position is not a
			// string property. Callers can use the result to detect a type mismatch.
			var updateItem = GetItem(position) as ITypeStringObjProperty;
			if (updateItem != null)
			{
				updateItem.Value = value;
				// The order matters: the property is marked dirty and its error is set to show
				// before HandleAfterPropertyChanged validates and rebinds. The refreshed row then
				// shows the current error.
				SetPropertyDirty(updateItem, true);
				SetPropertyShowErrorMessage(updateItem, true);
				HandleAfterPropertyChanged(position, updateItem);
				return true;
			}
			return false;
		}
		/// <summary>
		/// update the enum value to the position
		/// </summary>
		/// <param name="position">the view is shwown in</param>
		/// <param name="value">the enum int value</param>
		/// <returns></returns>
		public virtual bool UpdateEnumProperty(int position, int value)
		{
			var updateItem = GetItem(position) as ITypeEnumObjProperty;
			if (updateItem != null)
			{
				updateItem.EnumIntValue = value;
				SetPropertyDirty(updateItem, true);
				SetPropertyShowErrorMessage(updateItem, true);
				HandleAfterPropertyChanged(position, updateItem);
				return true;
			}
			return false;
		}
		/// <summary>
		/// update the numeric value to the position
		/// </summary>
		/// <param name="position">the view is shwown in</param>
		/// <param name="value">the decimal value</param>
		/// <returns></returns>
		public virtual bool UpdateNumericProperty(int position, decimal value)
		{
			var updateItem = GetItem(position) as ITypeNumericObjProperty;
			if (updateItem != null)
			{
				updateItem.ConvertedNumericValue = value;
				SetPropertyDirty(updateItem, true);
				SetPropertyShowErrorMessage(updateItem, true);
				HandleAfterPropertyChanged(position, updateItem);
				return true;
			}
			return false;
		}
		/// <summary>
		/// update the numeric v2 value to the position
		/// </summary>
		/// <param name="position">the view is shwown in</param>
		/// <param name="value">the decimal value</param>
		/// <returns></returns>
		public virtual bool UpdateNumericV2Property(int position, decimal value)
		{
			var updateItem = GetItem(position) as ITypeNumericObjProperty;
			if (updateItem != null)
			{
				updateItem.ConvertedNumericValue = value;
				SetPropertyDirty(updateItem, true);
				SetPropertyShowErrorMessage(updateItem, true);
				HandleAfterPropertyChanged(position, updateItem);
				return true;
			}
			return false;
		}
		/// <summary>
		/// update the boolean value to the position
		/// </summary>
		/// <param name="position">the view is shwown in</param>
		/// <param name="value">the bool value</param>
		/// <returns></returns>
		public virtual bool UpdateBooleanProperty(int position, bool value)
		{
			var updateItem = GetItem(position) as ITypeBooleanObjProperty;
			if (updateItem != null)
			{
				updateItem.BoolValue = value;
				SetPropertyDirty(updateItem, true);
				SetPropertyShowErrorMessage(updateItem, true);
				HandleAfterPropertyChanged(position, updateItem);
				return true;
			}
			return false;
		}
		/// <summary>
		/// update the object value to the position
		/// </summary>
		/// <param name="position">the view is shwown in</param>
		/// <param name="value">the string value</param>
		/// <returns></returns>
		public virtual bool UpdateObjectProperty(int position, string value)
		{
			var updateItem = GetItem(position) as ITypeObjectObjProperty;
			if (updateItem != null)
			{
				updateItem.Value = value;
				SetPropertyDirty(updateItem, true);
				SetPropertyShowErrorMessage(updateItem, true);
				HandleAfterPropertyChanged(position, updateItem);
				return true;
			}
			return false;
		}
		/// <summary>
		/// update the datetime value to the position
		/// </summary>
		/// <param name="position">the view is shwown in</param>
		/// <param name="value">the ticks</param>
		/// <returns></returns>
		public virtual bool UpdateDateTimeProperty(int position, long value)
		{
			var updateItem = GetItem(position) as ITypeDateTimeObjProperty;
			if (updateItem != null)
			{
				// The ticks are taken as 100-nanosecond units from 0001-01-01 with no time zone.
				// For example, 630822816000000000 is 2000-01-01 00:00. A value outside the
				// DateTime tick range throws ArgumentOutOfRangeException.
				updateItem.TzDateTimeValue = new DateTime(value, DateTimeKind.Unspecified);
				SetPropertyDirty(updateItem, true);
				SetPropertyShowErrorMessage(updateItem, true);
				HandleAfterPropertyChanged(position, updateItem);
				return true;
			}
			return false;
		}
		/// <summary>
		/// update the time value to the position
		/// </summary>
		/// <param name="position">the view is shwown in</param>
		/// <param name="value">the timespan</param>
		/// <returns></returns>
		public virtual bool UpdateTimeProperty(int position, TimeSpan value)
		{
			var updateItem = GetItem(position) as ITypeTimeObjProperty;
			if (updateItem != null)
			{
				updateItem.TimeValue = value;
				SetPropertyDirty(updateItem, true);
				SetPropertyShowErrorMessage(updateItem, true);
				HandleAfterPropertyChanged(position, updateItem);
				return true;
			}
			return false;
		}
		/// <summary>
		/// send the notofied event if the properties changing
		/// </summary>
		/// <param name="propChangedList"></param>
		public virtual void NotifyPropertyChanged(List<string> propChangedList)
		{

		}
		/// <summary>
		/// inidicate the property has ben updated 
		/// and send the change event to it
		/// </summary>
		/// <param name="position">the view is shwown in</param>
		/// <param name="prop">the property</param>
		protected void HandleAfterPropertyChanged(int position, IObjProperty prop)
		{
			// Validation runs before NotifyItemChanged, so the rebind that the change schedules
			// reads the updated ErrorInfo. Listeners are told last, after the list already
			// reflects the change.
			Validate(position);
			NotifyItemChanged(position);
			AfterPropertyChanged?.Invoke(prop);
		}
		/// <summary>
		/// Indicate the list if the property has been changed
		/// </summary>
		/// <param name="property">the property</param>
		/// <param name="isDirty">the dirty state</param>
		protected virtual void SetPropertyDirty(IObjProperty property, bool isDirty)
		{
			//Set dirty will not do the property state chagned event
			PropertyEditingState propertyEditingState = GetViewState(property);
			propertyEditingState.IsDirty = isDirty;

			// This fires on every edit, even when the property was already dirty, so listeners
			// must accept repeated true values.
			PropertyIsDirty?.Invoke(property, isDirty);
		}
		/// <summary>
		/// inidcate the error box to show the error or not
		/// </summary>
		/// <param name="property">the property of the box</param>
		/// <param name="isShowErrorMessage">error is show or not</param>
		protected virtual void SetPropertyShowErrorMessage(IObjProperty property, bool isShowErrorMessage)
		{
			//Set dirty will not do the property state chagned event
			PropertyEditingState propertyEditingState = GetViewState(property);
			propertyEditingState.IsShowErrorMessage = isShowErrorMessage;
		}
		/// <summary>
		/// validate the property based on the view type and data type
		/// </summary>
		/// <param name="position">the position to display</param>
		/// <returns></returns>
		public virtual MobErrorInfo Validate(int position)
		{
			MobErrorInfo errorInfo = null;
			var property = GetItem(position);
			// The view type is computed from the current item, so the same helper choice is made
			// here as in binding. An override for the property's Id applies to both.
			var viewType = GetItemViewType(position);
			var propertyState = GetViewState(property);
			var inputHelper = mInputHelper.ContainsKey(property.Metadata.Id) ? mInputHelper[property.Metadata.Id] : DefaultInputHelper[(ViewType)viewType];
			// The helper stores the result in propertyState.ErrorInfo as well as returning it.
			// Callers such as OnBindViewHolder rely on that side effect and ignore the return
			// value.
			errorInfo = inputHelper.Validate(property, propertyState);
			return errorInfo;
		}
		/// <summary>
		/// this Event indicats the input value has been changed of a string type
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		private void EditTextView_TextChanged(StringItemHolder viewHolder, int position, TextChangedEventArgs e)
		{
			// The text is written directly and NotifyItemChanged is not called. Rebinding the
			// whole row while the user is typing would reset the EditText and its cursor.
			var updateItem = GetItem(position) as ITypeStringObjProperty;
			if (updateItem != null)
			{
				updateItem.Value = e.Text.ToString();
				SetPropertyDirty(updateItem, true);
				SetPropertyShowErrorMessage(updateItem, true);
				Validate(position);
				var propertyState = GetViewState(updateItem);
				// The helper's Bind is called again on the same holder to refresh the error
				// indicator. Its listeners are detached first, so a helper that sets the text
				// here does not raise TextChanged again.
				var inputHelper = mInputHelper.ContainsKey(updateItem.Metadata.Id) ? mInputHelper[updateItem.Metadata.Id] : DefaultInputHelper[ViewType.String];
				viewHolder.Uninitialize();
				inputHelper.Bind(viewHolder, updateItem, propertyState);
				viewHolder.Initialize();
			}
		}
		/// <summary>
		/// This event indicates the input value has been changed of a boolean type
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		private void Switch_CheckChanged(BooleanItemHolder viewHolder, int position, CompoundButton.CheckedChangeEventArgs e)
		{
			var updateItem = GetItem(position) as ITypeBooleanObjProperty;
			// This goes through UpdateBooleanProperty, which calls NotifyItemChanged. Binding is
			// safe only because the holder's listener is detached during Bind, so the switch's own
			// state change does not loop.
			UpdateBooleanProperty(position, e.IsChecked);
		}
		/// <summary>
		/// this event indicates this block is clicked
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		protected virtual void NumericView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
		{
			// The row only reports the click. Opening an editor and calling the matching Update
			// method is left to the subscriber of RowClicked.
			RowClicked?.Invoke(position, ViewType.Numeric, GetItem(position));
		}
		/// <summary>
		/// this event indicates this block is clicked
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		protected virtual void NumericV2View_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
		{
			RowClicked?.Invoke(position, ViewType.NumericV2, GetItem(position));
		}
		/// <summary>
		/// this event indicates this block is clicked
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		protected virtual void ObjectView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
		{
			RowClicked?.Invoke(position, ViewType.Object, GetItem(position));
		}
		/// <summary>
		/// this event indicates this block is clicked
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		protected virtual void EnumView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
		{
			RowClicked?.Invoke(position, ViewType.Enum, GetItem(position));
		}
		/// <summary>
		/// this event indicates this block is clicked
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		protected virtual void NodeView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
		{
			RowClicked?.Invoke(position, ViewType.Node, GetItem(position));
		}
		/// <summary>
		/// this event indicates this block is clicked
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		protected virtual void DateTimeView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
		{
			RowClicked?.Invoke(position, ViewType.DateTime, GetItem(position));
		}
		/// <summary>
		/// this event indicates this block is clicked
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		protected virtual void DateView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
		{
			RowClicked?.Invoke(position, ViewType.Date, GetItem(position));
		}
		/// <summary>
		/// this event indicates this block is clicked
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		protected virtual void TimeView_Clicked(BaseItemHolder viewHolder, int position, EventArgs e)
		{
			RowClicked?.Invoke(position, ViewType.Time, GetItem(position));
		}
		/// <summary>
		/// this event indicates this block is clicked
		/// </summary>
		/// <param name="viewHolder"></param>
		/// <param name="position">the position to display</param>
		/// <param name="e">args to the event</param>
		protected virtual void AddressView_Clicked(AddressItemHolder viewHolder, int position, EventArgs e)
		{
			RowClicked?.Invoke(position, ViewType.Address, GetItem(position));
		}



	}
}
