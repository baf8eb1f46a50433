/*
 * Base page for showing and editing one note, generic over the note type and its manager;
 * subclasses supply the controller through GetController. Each page gets its position and a
 * serialized NoteData through CreateArgument, and OnCreate turns that string back into data with
 * the controller's RestorePageData. Users with the WRITE_BROILER_NOTE permission get an editable
 * text box and a remove icon, while others see read-only text. Edits go straight into Data's note
 * property and tracking and are reported to the hosting activity through INoteListener. The UI
 * refresh methods act only while the fragment is resumed, and OnResume repeats them.
 */
#region Using Directives

using System;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Text;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;

using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using MILEZO.MOB.Core.Resources;

using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes;
using System.Runtime.CompilerServices;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw;

using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Model;

using MILEZO.MOB.Plugins.Productions.Core.Resources;  
using MILEZO.MOB.UI.Common.Controls.RecycleView;
using Android.Support.V7.Widget;
using static Android.Support.V7.Widget.RecyclerView;
#endregion

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
	internal abstract class BaseNotePageFragment<TData,TDataManager>
		: BaseFragment
		where TData : class, INote, new()
		where TDataManager : IFarmContextModelManager<TData>
	{
		/// <summary>
		/// Callbacks to the host. OnAttach takes the context as this listener; if the context does
		/// not implement it, each call is skipped through the null-conditional operator.
		/// </summary>
		public interface INoteListener
		{
			void ViewAddedPhotoClick(object sender, EventArgs e);
			void OnNoteAttachmentFailed(object sender, EventArgs e);
			void OnUpdateNote(object sender, EventArgs e);
			void OnDeleteNote(object sender, EventArgs e);
		}

		#region Constants

		private const int TAKE_IMAGE_REQUEST_CODE = 1;
		private const int SELECT_IMAGE_REQUEST_CODE = 2;

		#endregion

		#region Public Properties

		public bool IsLoading
		{
			get => mIsLoading;
			set
			{
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}
		public NoteData<TData> Data {
			get => mData; 
			set
			{
				if(mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			} }

		/// <summary>
		/// Equal values are ignored; a change refreshes the views the same way a new Data does.
		/// </summary>
		public int Position {
			get => mPosition;
			set
			{
				if(mPosition != value)
				{
					mPosition = value;
					UpdateUiData();
				}
			}
		}

		#endregion

		#region Constructor
		protected BaseNotePageFragment(): base()
		{

		}

		#endregion

		#region Controls

		private NoteEditText mNoteEditText;
		private NoteViewText mNoteViewText;

		private MILEZO.MOB.UI.Widget.TextView mTxtPhotoStatus;
		private ImageView mImgRemove;
		#endregion
		
		#region Variables

		private BaseNoteController<TData, TDataManager> mController;

		private INoteListener mListener;

		private bool mIsLoading;

		private NoteData<TData> mData;

		private int mPosition;

		/// <summary>
		/// Called once in OnCreate; the returned controller is kept in mController and used to
		/// restore the page data.
		/// </summary>
		public abstract BaseNoteController<TData, TDataManager> GetController();

		#endregion

		#region Events

		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// Every input view is disabled while loading and enabled again afterwards.
					mNoteEditText.Enabled = !IsLoading;
					mNoteViewText.Enabled = !IsLoading;
					mTxtPhotoStatus.Enabled = !IsLoading;
					mImgRemove.Enabled = !IsLoading;
				}
			});
		}

		private void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// A null Data leaves the views as they are.
					if(Data != null)
					{
						int attachmentCount = Data.Attachments.Count;

						// The handler is removed while the text is set from code, so filling the
						// box is not treated as a user edit and does not fire OnUpdateNote; it is
						// added back right after.
						mNoteEditText.TextChanged -= NoteEditText_TextChanged;
						mNoteEditText.Text = Data.NoteProperty.Value;
						mNoteEditText.SetMaxLength(Data.NoteProperty.Max);
						mNoteEditText.TextChanged += NoteEditText_TextChanged;

						mNoteViewText.Text = Data.NoteProperty.Value;
						// The attachment count fills the photo status format, so 2 attachments
						// produce the string with 2 in its placeholder.
						mTxtPhotoStatus.Text = string.Format(ProductionsStrings.Note_PhotoAdded, attachmentCount);
					}
				}
			});
		}

		#endregion

		#region Arguments

		/// <summary>
		/// Create the arguments for a new instance of this fragment
		/// </summary>
		/// <param name="position"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		internal static Bundle CreateArgument(int position, NoteData<TData> data)
		{
			var args = new Bundle();
			args.PutInt(nameof(Position), position);
			// Data is carried as a string; OnCreate decodes it with the controller's
			// RestorePageData rather than Deserialize.
			args.PutString(nameof(Data), data.Serialize());
			return args;
		}

		#endregion

		#region Overriden Functions

		/// <summary>
		/// Nothing extra is saved here; OnCreate always rebuilds Position and Data from Arguments.
		/// </summary>
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			mController = GetController();

			// Setting through the properties calls UpdateUiData, which does nothing yet because
			// the fragment is not resumed.
			Position = Arguments.GetInt(nameof(Position));
			Data = mController.RestorePageData(Arguments.GetString(nameof(Data)));
		}

		public override void OnAttach(Context context)
		{
			base.OnAttach(context);

			// This is null when the host does not implement INoteListener.
			mListener = context as INoteListener;
		}

		public override void OnDetach()
		{
			base.OnDetach();
			mListener = null;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_production_note_page, null);

			mNoteEditText = view.FindViewById<NoteEditText>(Resource.Id.note_page_edittext);
			mNoteViewText = view.FindViewById<NoteViewText>(Resource.Id.note_page_viewtext);
			mTxtPhotoStatus = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.note_page_txtphotocount);
			mImgRemove = view.FindViewById<ImageView>(Resource.Id.note_page_imgremove);

			mNoteEditText.Hint = Strings.Note_TextHint;

			// Without write permission, the edit box and remove icon are made Invisible rather
			// than Gone, so they keep their space in the layout.
			if(MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_NOTE))
			{
				mNoteEditText.Visibility = ViewStates.Visible;
				mNoteViewText.Visibility = ViewStates.Gone;
				mImgRemove.Visibility = ViewStates.Visible;
			}
			else
			{
				mNoteEditText.Visibility = ViewStates.Invisible;
				mNoteViewText.Visibility = ViewStates.Visible;
				mImgRemove.Visibility = ViewStates.Invisible;
			}

			HasOptionsMenu = true;

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();

			// Each subscription here is matched by a removal in OnPause, so each resume adds
			// exactly one of each handler.
			mNoteEditText.TextChanged += NoteEditText_TextChanged;

			mTxtPhotoStatus.Click += ViewAddedPhoto_Click;
			mImgRemove.Click += ImgRemove_Click;
			

			UpdateUiLoading();
			UpdateUiData();
		}

		public override void OnPause()
		{
			base.OnPause();

			mNoteEditText.TextChanged -= NoteEditText_TextChanged;

			mTxtPhotoStatus.Click -= ViewAddedPhoto_Click;
			mImgRemove.Click -= ImgRemove_Click;
		}

		#endregion

		#region Private Functions
		private void ViewAddedPhoto_Click(object sender, EventArgs e)
		{
			mListener?.ViewAddedPhotoClick(this, e);
		}

		

		private void ImgRemove_Click(object sender, EventArgs e)
		{
			// Deletion is reported only if the user confirms the alert, and the original click
			// arguments, not the dialog's, are passed on.
			EventHandler<DialogClickEventArgs> deleteClicked = (s, eEvent) =>
			{
				mListener?.OnDeleteNote(this, e);
			};

			CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, deleteClicked, Strings.App_Cancel);
		}

		private void NoteEditText_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Each text change copies the whole text into the note property, records it in
			// NoteTracking under NoteProperty.METADATA_ID, and then notifies the listener.
			Data.NoteProperty.Value = mNoteEditText.Text;

			Data.NoteTracking.Update(Data.NoteProperty.Obj, NoteProperty.METADATA_ID);

			mListener?.OnUpdateNote(this, e);
		}

		private void Controller_NoteDataUpdated(MilezoEventArgs<NoteData<TData>> e)
		{
			HandleOnData(e);
		}

		private void HandleOnData(MilezoEventArgs<NoteData<TData>> e)
		{
			// Runs on the UI thread: Success replaces Data and refreshes the views, InProgress
			// does nothing, and Error shows the message in an alert.
			RunOnUiThread(() =>
			{
				switch (e.State)
				{
					case global::MOB.Common.Data.ResultState.Success:

						Data = e.Data;

						break;

					case global::MOB.Common.Data.ResultState.InProgress:

						break;

					case global::MOB.Common.Data.ResultState.Error:

						CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);

						break;
				}
			});
		}

		#endregion

		#region Public/Internal/Protected Functions
		/// <summary>
		/// Writes the fields directly, so the setters' equality checks are bypassed and the views
		/// refresh even when the same position or data object is passed.
		/// </summary>
		public void SetData(int position, NoteData<TData> data)
		{
			mPosition = position;
			mData = data;
			UpdateUiData();
		}



		#endregion
	}
}
