using Android.OS;
using Android.Support.V4.App;
using MILEZO.MOB.Common;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
	class FarmWizardPagerAdapter : FixedFragmentStatePagerAdapter
	{
		#region Variables
		public const string WIZARDPAGE = "WizardPage";

		/// <summary>
		/// Pages at or after this index are not shown. A negative value is stored as int.MaxValue,
		/// which means no limit.
		/// </summary>
		private int mCutOffPage;
		#endregion

		#region Properties
		public FarmWizardData Data
		{
			get; set;
		}

		public List<BaseWizardPage> Pages
		{
			get; set;
		}

		public int CutOffPage
		{
			get
			{
				return mCutOffPage;
			}
			set
			{
				if (value < 0)
				{
					value = int.MaxValue;
				}
				mCutOffPage = value;
			}
		}
		#endregion

		public FarmWizardPagerAdapter(FragmentManager fragmentManager) : base(fragmentManager)
		{
			Pages = new List<BaseWizardPage>();
		}

		/// <summary>
		/// Gets the number of pages to show at one time.
		/// </summary>
		/// <returns>The page count.</returns>
		public override int Count
		{
			get
			{
				if (Pages == null || Pages.Count == 0)
				{
					return 0;
				}
				else
				{
					// For example, 5 pages with CutOffPage 2 gives a count of 2, so the user
					// cannot page beyond the cutoff.
					return Math.Min(mCutOffPage, Pages.Count);
				}
			}
		}

		public override Fragment GetItem(int position)
		{
			Fragment fragment = null;
			// Fragments are created new for each call and receive the adapter's Data.
			// FarmWizardHouseFragment's Data setter does not touch the UI until the fragment is
			// resumed.
			if (Pages != null && Pages.Count > 0)
			{
				// Get the fragment to use
				fragment = Pages[position].GetFragment();
				// Check if it uses our interface so data can be set
				if (fragment is IFarmWizardFragment)
				{
					var farmWizardFragment = (IFarmWizardFragment)fragment;

					// Setup the data
					farmWizardFragment.Data = Data;
				}
			}

			return fragment;
		}

		/// <summary>
		/// Gets the tag for a page.
		/// </summary>
		/// <returns>The tag.</returns>
		/// <param name="position">Position.</param>
		public override string GetTag(int position)
		{
			// Tags are built from the position, for example "WizardPage0", so a page can be found
			// by its index.
			return WIZARDPAGE + position;
		}
	}
}
