/*
 * Draws one hero card of a defending team: level, icon, grade frame, star count and health bar.
 * UpdateHero fills it from an EnemyHeroList entry. With isMine the card is always shown alive at
 * full health. Otherwise current hp 0 marks the hero dead and greyed, -1 shows a full bar, and any
 * other value shows current over maximum.
 */
using UnityEngine;
using NetProtocol;
using Basic.Managers;

public class TreasureDefHeroItem : MonoBehaviour
{
	UILabel _txtLevel;
	UILabel _txtDead;
	UISprite _imgHeroIcon;
	UISprite _imgGrade;
	UISprite _imgBlood;
	Transform _goBloodParent;
	Transform _startParent;

	void Awake()
	{
		_InitReference();
	}

	void _InitReference()
	{
		_txtLevel = UIUtil.GetChildByName<UILabel>(gameObject,"txtLevel");
		_txtDead = UIUtil.GetChildByName<UILabel>(gameObject,"txtDead");
		_imgHeroIcon = UIUtil.GetChildByName<UISprite>(gameObject,"imgHeroIcon");
		_imgGrade = UIUtil.GetChildByName<UISprite>(gameObject,"imgGrade");
		_goBloodParent = UIUtil.GetChildByName<Transform>(gameObject,"BloodParent");
		// The blood sprite is searched under BloodParent, so that child must be found first.
		_imgBlood = UIUtil.GetChildByName<UISprite>(_goBloodParent.gameObject,"imgBlood");
		_startParent = UIUtil.GetChildByName<Transform>(gameObject,"StarParent");
	}

	public void UpdateHero(EnemyHeroList enemyHero,bool isMine)
	{
		_txtLevel.text = enemyHero.heroLevel.ToString();
		_imgHeroIcon.spriteName = HeroManager.instance.GetAllHeroByPetid(enemyHero.heroTplId).icon;
		// The grade color is padded to two digits, so color 3 gives sprite "bk_yingxiong_03".
		_imgGrade.spriteName = "bk_yingxiong_" + HeroManager.instance.GetHeroGradeColor(enemyHero.heroGrade).ToString().PadLeft(2,'0');

		// All stars are hidden first, then the first heroStar children are shown. heroStar must
		// not exceed the number of star children, or GetChild fails.
		foreach( Transform child in _startParent)
		{
			child.gameObject.SetActive(false);
		}
		for(int i = 0;i < enemyHero.heroStar;i ++)
		{
			_startParent.GetChild(i).gameObject.SetActive(true);
		}

		if(isMine)
		{
			_txtDead.gameObject.SetActive(false);
			_goBloodParent.gameObject.SetActive(true);
			_imgHeroIcon.color = Color.white;
			_imgBlood.fillAmount = 1;
		}
		else
		{
			if(enemyHero.heroCurrentHp == 0)
			{
				_txtDead.gameObject.SetActive(true);
				_goBloodParent.gameObject.SetActive(false);
				_imgHeroIcon.color = Color.gray;
			}
			else
			{
				_txtDead.gameObject.SetActive(false);
				_goBloodParent.gameObject.SetActive(true);
				_imgHeroIcon.color = Color.white;
				if(enemyHero.heroCurrentHp == -1)
				{
					_imgBlood.fillAmount = 1;
				}
				else
				{
					// Float division gives the fill ratio: 350 of 1000 hp gives 0.35.
					_imgBlood.fillAmount = (float)enemyHero.heroCurrentHp / (float)enemyHero.heroMaxHp ;
				}
			}
		}
	}
}
