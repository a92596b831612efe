/*
 * Handles a click on one map cell. It stores the cell's coordinates in GridController, hides all
 * three panels, then acts on the cell's type. Hero and tower cells open the upgrade panel, and
 * item cells become the attack target. Path and block cells raycast under the cursor for an enemy.
 * Empty cells open the add-hero panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class GridButtonController : MonoBehaviour {

	public int x;
	public int y;
	/// <summary>
	/// Cached in Start. The panel-placing branches of click read its position, so a click before
	/// Start would throw.
	/// </summary>
	RectTransform rectTransform;

	void Start () {
		rectTransform = GetComponent<RectTransform>();
	}

	public void click(){
		Debug.Log(x + "-" + y);
		GridController.instance.x = x;
		GridController.instance.y = y;
		// Closing everything first lets each branch open only what it needs, so a path or block
		// click leaves every panel closed.
		GridController.instance.addHeroPanel.gameObject.SetActive(false);
		GridController.instance.selectedItem.gameObject.SetActive(false);
		GridController.instance.upgradeHeroPanel.gameObject.SetActive(false);
		GridItemModel itemModel  = GridController.instance.data[x,y];
		// A cell with no live object is treated as empty for this click, so it falls through to
		// the NONE branch and offers to add a hero.
		if(itemModel.refGameObject == null){
				itemModel.type = GridItemModel.Type.NONE;
		}
		if(itemModel.type == GridItemModel.Type.HERO ||itemModel.type == GridItemModel.Type.TOWER){
			GridController.instance.upgradeHeroPanel.gameObject.SetActive(true);
			if(itemModel.type == GridItemModel.Type.TOWER){
				// A tower is offset by the sub-cell given by posPartx and posParty, while a hero
				// uses a fixed half-cell offset upward.
				GridController.instance.upgradeHeroPanel.transform.position = rectTransform.position + GridController.instance.getVectorPosCellTower(itemModel.posPartx, itemModel.posParty);
				GridController.instance.refreshUpgradePanel(true);
			}else{
				GridController.instance.upgradeHeroPanel.transform.position = rectTransform.position+new Vector3(0,Map.CELL_HEIGHT_HALF,0);
				GridController.instance.refreshUpgradePanel(false);
			}
		}else if(itemModel.type == GridItemModel.Type.ITEM){
			GridController.instance.atkTarget = itemModel;
			GridController.instance.setTargetLocationSymbol();
		}else if(itemModel.type == GridItemModel.Type.PATH ||itemModel.type == GridItemModel.Type.BLOCK){
			// 256 is 1 << 8, so the raycast only hits colliders on layer 8. The zero direction
			// turns it into a point test at the cursor's world position.
			int mask =  256;
			RaycastHit2D hit =   Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 100f, mask);
			if(hit.collider != null){
				if(hit.collider.tag == "enemy"){
					// The enemy is wrapped in a model with type NONE, so it can share atkTarget
					// with item cells.
					GridController.instance.atkTarget = new GridItemModel(0,hit.collider.gameObject,GridItemModel.Type.NONE);
					GridController.instance.setTargetLocationSymbol();
					Debug.Log("hit an enemy");
				}else{
					GridController.instance.setNullAtkTartget();
					// Marks the refused cell with a ban symbol placed half a cell up and at z
					// offset -20.
					Instantiate(GamePlayController.instance.banSymbol, transform.position + new Vector3(0,Map.CELL_HEIGHT_HALF,-20), Quaternion.identity);
					Debug.Log("hit an Path "+hit.collider.tag+" "+hit.collider.name);
				}
			}else{
				GridController.instance.setNullAtkTartget();
				Instantiate(GamePlayController.instance.banSymbol, transform.position + new Vector3(0,Map.CELL_HEIGHT_HALF,-20), Quaternion.identity);
				Debug.Log("hit an Path");
			}
		}else if(itemModel.type == GridItemModel.Type.NONE){
			GridController.instance.addHeroPanel.gameObject.SetActive(true);
			// Rows 0 to 2 place the panel below the cell and higher rows place it above. For
			// example, y = 2 gives an offset of CELL_HEIGHT * -1.6, and y = 3 gives CELL_HEIGHT *
			// 1.22.
			GridController.instance.addHeroPanel.transform.position = rectTransform.position+ new Vector3(0,Map.CELL_HEIGHT*((y<=2)?-1.6f:1.22f),0);
			GridController.instance.selectedItem.gameObject.SetActive(true);
			GridController.instance.selectedItem.transform.position = rectTransform.position;
			GridController.instance.refreshAddPanel();
		}
	}
}
