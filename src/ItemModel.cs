/*
 * Makes a destructible grid item that takes damage like a monster. Start reads its item record
 * from the numeric object name and attaches a health bar. damgeMonster lowers HP until a lethal
 * hit awards the item's mushrooms, clears it as the requested target, reveals any hidden hero in
 * its cell and destroys it.
 */
using UnityEngine;

public class ItemModel : MonsterModel {
	
	/// <summary>
	/// Grid cell of the item, used on destruction to find and reveal a hidden hero.
	/// </summary>
	public int x;
	
	public int y;

	private Item itemData;
	private int idItem;
	
	public void Start () {
		if(gameObject.name.Contains("Clone"))
		{
			gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
		}
		itemData = ItemData.Instance.getItemById(int.Parse(gameObject.name));
		idItem = itemData.id;
		healthBar = Instantiate(Resources.Load("Health") as GameObject, transform.position + new Vector3(0,Map.CELL_HEIGHT * 0.5f,0), transform.rotation) as GameObject;
		healthController = healthBar.GetComponent<HealthBarController>();
		healthBar.transform.parent = transform;
		healthBar.transform.localPosition = new Vector3(0,Map.CELL_HEIGHT,0);
		healthController.max = itemData.hp;
		healthController.setHP (itemData.hp);
	}
	
	void Update () {

	}
	public override void damgeMonster(float damg) {
		// Overkill is not carried over; any hit that reaches 0 or below destroys the item and sets
		// HP to 0, so a later hit in the same frame pays nothing again.
		if(healthController.current - damg <= 0)
		{
			if(gameObject != null && healthController.current > 0)
			{
				healthController.current = 0;

				Instantiate(GamePlayController.instance.timoWound , transform.position , transform.rotation);
				SoundManager.instance.p_Battle_Itemclear();
				GameObject a = Instantiate(GamePlayController.instance.dieMushroom, transform.position + new Vector3(0 ,Map.CELL_HEIGHT_HALF, 0), Quaternion.identity) as GameObject;
			
				a.GetComponent<dieMushroom>().setText ("+" + itemData.mushroom.ToString());
				GridController.instance.CurrentMushroom += itemData.mushroom;
				
				// If heroes were directed at this item, the request is cleared so firstTarget
				// stops returning it.
				if(GridController.instance.atkTarget != null && GridController.instance.atkTarget.refGameObject.GetInstanceID() == gameObject.GetInstanceID())
				{
					GridController.instance.setNullAtkTartget();
					Debug.Log("set Null atkTarget");
				}

				if(GridController.instance.data[x,y].hideHero != null)
				{
					GridController.instance.AddHideHero(x,y);
				}
				Destroy(gameObject);
			}
		}
		else
			healthController.setHP(healthController.current - damg);
	}
}
