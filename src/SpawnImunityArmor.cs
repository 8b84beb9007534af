/*
 * When the passive spawns, adds an ImunityArmor to the hero's object. It copies the layout
 * settings onto it, including which damage kinds it covers and the extra immunity list.
 */
using UnityEngine;

public class SpawnImunityArmor : SpawnPassiveAbility
{
    public EffectPos fxPos { get { return (EffectPos)layout.GetEnum("fxPos"); } }
    public string fx { get { return layout.GetString("fx"); } }
    public int baseLifeTime { get { return layout.GetInt("baseLifeTime"); } }
    public int lifeTimeByLv { get { return layout.GetInt("lifeTimeByLv"); } }
    public bool isMagic { get { return layout.GetBool("isMagic"); } }
    public bool isPhy { get { return layout.GetBool("isPhy"); } }
    public bool isNoDuration { get { return layout.GetBool("isNoDuration"); } }
    protected override void _Spawned()
    {
        var effect = matchObject.AddComponent<ImunityArmor>();
        effect.fxPos = fxPos;
        effect.fx = fx;
        // The layout stores hundredths. Example: base 200 and 50 per level at levelIndex 2 give
        // (200 + 100) * 0.01 = 3.
        effect.lifeTime = (baseLifeTime + lifeTimeByLv * levelIndex) * 0.01f;
        effect.isMagic = isMagic;
        effect.isPhy = isPhy;
        effect.isNoDuration = isNoDuration;
        effect.extImunity = layout.GetEnums("extImunity");
        effect.actor = mHero;
    }
}
