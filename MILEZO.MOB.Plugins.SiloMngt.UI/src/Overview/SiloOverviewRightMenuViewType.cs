/*
 * Row kinds for the silo overview's right menu: header or menu row.
 */
namespace MILEZO.MOB.Plugins.SiloMngt.UI.Overview
{
	public enum SiloOverviewRightMenuViewType
	{
		Header,
		MenuRow
	}
}
