using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Battle popup with one hero's figures. GridController.ShowHeroInfo fills it and pauses the game.
/// </summary>
public class HeroInfoTable : MonoBehaviour {
	public Image avatar;
	public Text lb_name;
	public Text lb_level;
	public Text lb_damage;
	public Text lb_speed;
	public Text lb_range;
	public Text lb_info;
	public Text lb_skill;

	/// <summary>
	/// id is the hero id with its level, e.g. 40012; buffDam is the product of the damage buffs the
	/// hero has now (Soulaka's and Teemo's), 1 without any.
	/// </summary>
	public void updateValues(int id, float buffDam) {
		Hero hero = HeroData.Instance.getHeroById(id);
		// Avatars are stored under the level 1 id.
		avatar.sprite = Resources.Load<Sprite>("avartar/" + (id / 10 * 10 + 1));
		lb_name.text = hero.heroName;
		lb_level.text = "Level: " + hero.level;
		// The damage shown is the one the hero deals now, buffs included; the raise is added
		// in brackets.
		int damage = (int)(hero.atkPower * buffDam);
		if (damage > hero.atkPower)
			lb_damage.text = "Damage: " + damage + " (+" + (damage - hero.atkPower) + ")";
		else
			lb_damage.text = "Damage: " + damage;
		lb_speed.text = "Attack speed: " + hero.atkSpeed;
		lb_range.text = "Range: " + hero.atkRange;
		lb_info.text = hero.heroInfo;
		lb_skill.text = hero.skillDetail;
	}

	/// <summary>
	/// Resumes the game unless the player had paused it with the pause button.
	/// </summary>
	public void close() {
		SoundManager.instance.p_Button_Common();
		gameObject.SetActive(false);
		if (!TopbarUIController.instance.isPausingByButton) {
			UIController.instance.showGame();
		}
	}
}
