/*
 * Game message receiver whose effect is applied at a level for a SkillUser, or cancelled.
 */
using UnityEngine;

public interface IUIEffect : IGameMessageReceiver
{
    void ApplyEffect(int level, SkillUser user);
    void CancelEffect();
}
