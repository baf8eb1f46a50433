/*
 * Lists the kinds of rows the left menu can show: headers, plain rows, farm, profile, silo and
 * alarm rows, and expand rows.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.Setup;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
    public enum LeftMenuViewType
    {
        Header, MenuRow, MenuFarmNameRow, MenuFarmReselectRow, MenuProfileRow, MenuSiloRow, MenuAlarmRow, ExpandHeader, MenuExpandRow
    }
}
