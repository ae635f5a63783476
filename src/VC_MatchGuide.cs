/*
 * Guide view component that reports GuideType.MatchGuide and adds no behaviour of its own.
 */
using UnityEngine;

public class VC_MatchGuide : ViewComponetGuideBase {

    public VC_MatchGuide()
    {
    }
    public override void Intial(params object[] paras) {
        base.Intial();
    }
    
    protected override GuideType GetGuideType()
    {
        return GuideType.MatchGuide;
    }
}
