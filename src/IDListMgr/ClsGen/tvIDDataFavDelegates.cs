using System.Windows.Forms;

using IDListMgr.ClsGen;

namespace IDListMgr.ClsGen
{
    // tvIDDataFav から呼ばれるデレゲート
    public delegate void On_tvIDDataFav_BeforeSelect();
    // tvIDDataFav から呼ばれるデレゲート
    public delegate void On_tvIDDataFav_AfterSelect();

    // tvIDDataFav で TreeNode の Collapseを、tvIDDataのものに見える様にするデレゲート
    public delegate void tvIDDataFav_AfterCollapse(object objData);
    // tvIDDataFav で TreeNode の Collapseを、tvIDDataのものに見える様にするデレゲート
    public delegate void tvIDDataFav_AfterExpand(object objData);
}
