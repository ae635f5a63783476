namespace PK2
{
    /// <summary>
    /// 对象池管理结构类
    /// </summary>
    public enum PoolType
    {
        /// <summary>
        /// One pool per member; values follow declaration order, so insertion shifts later ones.
        /// </summary>
        SkillItem, //技能格子  池子
        SkillGroove, //已解锁的技能凹槽背景 池
        NoSkillGroove, //已解锁的无技能凹槽背景 池
        NotUnlockGroove, //未解锁的技能凹槽背景 池
        Flag, //队旗对象池
        PlanerShadowCamera, //预览模型摄像机
        BaseAppearancePrefab, //预览模型基础皮肤池
        JerseyPrefab,  // 装备皮肤池
        JerseyNumberPrefab,  //号码皮肤池
        SelectJerseyPrefab,  //选择号码皮肤池
        VC_Equip, //展示球衣换肤
    }
}
