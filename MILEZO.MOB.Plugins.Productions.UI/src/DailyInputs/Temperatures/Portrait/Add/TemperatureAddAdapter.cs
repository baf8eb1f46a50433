/*
 * Feeds a RecyclerView with the visible properties of a TemperatureData model, grouped under one
 * header row per distinct category. Rows are laid out as each category's header followed by that
 * category's visible properties, with categories in the order they first appear; hidden properties
 * take no row. ItemCount, IsHeader and GetAdaptorIndexFromData all rebuild this layout from the
 * property list on each call. GetItemIdentifier maps a row back to an index in the full,
 * unfiltered property list so GetItem can fetch it.
 */
using System.Collections.Generic;
using System.Linq;

using Android.Views;
using Android.Widget;

using MILEZO.MOB.UI.Common;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures.Portrait.Add
{
  internal class TemperatureAddAdapter : PropertyListAddAdapter
  {
    #region -- Private Members --
    private TemperatureData mDatas = null;
    #endregion

    #region -- Properties --
    public TemperatureData Datas
    {
      get { return mDatas; }
      // A null value is replaced by an empty TemperatureData so the adapter never holds null, and
      // the list is refreshed only when a different instance is assigned.
      set
      {
        if (value == null)
          value = new TemperatureData();
        if (mDatas != value)
        {

          mDatas = value;
          NotifyDataSetChanged();
        }
      }
    }
    #endregion

    #region -- Public Methods --

    public TemperatureAddAdapter(TemperatureData data)
    {
      Datas = data;
    }

    protected override IObjProperty GetItem(int position)
    {
      // The row position is first turned into an index over all properties, hidden ones included,
      // which is why ElementAt is applied to the full list.
      var index = GetItemIdentifier(position);
      return Datas.ModelData.Properties.ElementAt(index);
    }

    public override int GetItemViewType(int position)
    {
      // Header rows use view type 0, and property rows get their type from the base class based on
      // the property.
      if (IsHeader(position))
        return 0;

      return GetItemViewType(position, GetItem(position));
    }

    public override int ItemCount
    {
      get
      {
        // Example: visible A1 and A2 (category A) and B1, B2 and B3 (category B) give 5 properties
        // plus 2 headers, so 7 rows.
        var sections = Datas.ModelData.Properties
                            .Where(i => i.Metadata.Visible)
                            .Select(p => p.Metadata.Category)
                            .Distinct()
                            .ToList();
        return Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + sections.Count();
      }
    }

    public override void NotifyPropertyChanged(List<string> propChangedList)
    {
      foreach (var propId in propChangedList)
      {
        // Ids that match no property are skipped.
        var data = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);

        if (data != null)
        {
          var position = GetAdaptorIndexFromData(data);
          NotifyItemChanged(position);
        }
      }
    }

    #endregion

    #region -- Private Methods --
    /// <summary>
    /// Example with the layout above (A header at 0, A1 and A2 at 1 and 2, B header at 3): for B2
    /// the loop adds 2 + 1 = 3 for category A, then 1 for B1 and 1 for B2, and returns 5. It
    /// returns -1 when no visible property in the given property's category has the same id.
    /// </summary>
    private int GetAdaptorIndexFromData(IObjProperty property)
    {
      var index = 0;
      var sections = Datas.ModelData.Properties
                          .Where(i => i.Metadata.Visible)
                          .Select(p => p.Metadata.Category)
                          .Distinct()
                          .ToList();

      foreach (var section in sections)
      {
        if (section != property.Metadata.Category)
        {
          var count = Datas.ModelData.Properties
                     .Where(i => i.Metadata.Visible && i.Metadata.Category == section)
                     .Count();

          // Skipping a whole category moves past its header and all of its visible rows.
          index += count + 1;
          continue;
        }

        var groupedSectionProperties = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);

        foreach (var groupProperty in groupedSectionProperties)
        {
          index += 1;

          if (groupProperty.Metadata.Id == property.Metadata.Id)
            return index;
        }
      }

      return -1;
    }

    /// <summary>
    /// Walks the full list in its stored order. index counts every property and pointer counts
    /// rows, and a category's header row is used up the first time a visible property of that
    /// category is met. For a header position, the loop stops at that category's first property.
    /// Example with A1, A2, B1: position 4 stops at B1 and returns 2.
    /// </summary>
    private int GetItemIdentifier(int position)
    {
      var index = 0;
      var pointer = 0;
      var sections = new List<string>();

      foreach (var prop in Datas.ModelData.Properties)
      {
        if (prop.Metadata.Visible)
        {
          if (sections.Exists(p => p == prop.Metadata.Category))
          {
            if (pointer == position)
              break;
          }
          else
          {
            if (pointer == position)
              break;
            else
            {
              sections.Add(prop.Metadata.Category);
              pointer += 1;

              if (pointer == position)
                break;
            }
          }

          pointer += 1;
        }

        // Hidden properties advance index but not pointer.
        index += 1;
      }

      return index;
    }

    /// <summary>
    /// Example: for position 3, category A (count 2) gives 3 &gt; 0 + 2, so location moves to 3. In
    /// category B, position 3 is not past 3 + 3 and equals location, so it is a header. Positions
    /// past every category return false.
    /// </summary>
    private bool IsHeader(int position)
    {
      var location = 0;
      var sections = Datas.ModelData.Properties
                          .Where(i => i.Metadata.Visible)
                          .Select(p => p.Metadata.Category)
                          .Distinct()
                          .ToList();

      foreach (var section in sections)
      {
        var count = Datas.ModelData.Properties
                         .Where(i => i.Metadata.Visible && i.Metadata.Category == section)
                         .Count();


        if (position > (location + count))
        {
          location = location + count + 1;
          continue;
        }
        else
        {
          if (position == location)
            return true;
          else
            return false;
        }
      }
      return false;
    }
    #endregion
  }
}
