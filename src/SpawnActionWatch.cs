/*
 * When the passive spawns, adds an ActionWatch to the hero's object, set up with the watched skill
 * slot and the maximum count from the layout.
 */
using UnityEngine;

public class SpawnActionWatch : SpawnPassiveAbility
{
	public SkillPos skillPos { get { return (SkillPos)layout.GetEnum("watchAction"); } }
	public int maxCount { get { return layout.GetInt("maxCount"); } }
	
	protected override void _Spawned()
	{
		var watch = matchObject.AddComponent<ActionWatch>();
		watch.watchAction = skillPos;
		watch.maxCount = maxCount;
	}
}
