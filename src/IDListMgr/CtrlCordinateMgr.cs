namespace IDListMgr
{
    /* 項目コントロール配置中の連番と y 位置 */
    public class CtrlCordinateMgr
    {
        // コントロールの連番
        public int iIndex { get; set; }
        // 前のコントロールの y 位置
        public int iYDataCtrlPrev { get; set; }
    }
}
