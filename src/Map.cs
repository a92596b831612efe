using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Loads the current level's Tiled map (Resources/Map/<tmx>, JSON) onto the 15 x 10 board: a grid
/// button per cell, paths, blocked cells, items, the tower, hidden heroes and Teemo, then starts
/// GridController. Grid (x, y) is Tiled's column and row from the top; POS_CENTER[ROW - y - 2][x]
/// is that cell's pivot (bottom middle) in world units, rows counted from the bottom.
/// </summary>
public class Map : MonoBehaviour {

	public static Map I;

	public const int COLUMN = 15;
	public const int ROW = 11;
	public const float CELL_WIDTH = 10f;
	public const float CELL_HEIGHT = 10f;
	public const float CELL_WIDTH_HALF = CELL_WIDTH / 2;
	public const float CELL_HEIGHT_HALF = CELL_HEIGHT / 2;
	public static Vector2[][] POS_CENTER;

	public List<List<Vector2>> ListOfListPath = new List<List<Vector2>>();
	public int numTeemo = 0;
	GameObject[,] buttons = new GameObject[COLUMN, ROW - 1];

	void Awake(){
		I = this;
		// ROW - 1 board rows, row 0 at the bottom, the board's bottom left corner at the origin.
		POS_CENTER = new Vector2[ROW - 1][];
		for (int r = 0; r < ROW - 1; r++) {
			POS_CENTER[r] = new Vector2[COLUMN];
			for (int c = 0; c < COLUMN; c++) {
				POS_CENTER[r][c] = new Vector2(c * CELL_WIDTH + CELL_WIDTH_HALF, r * CELL_HEIGHT);
			}
		}
		// The board's buttons are made here so they are ready (started) by the first frame's end.
		for (int y = 0; y < ROW - 1; y++) {
			for (int x = 0; x < COLUMN; x++) {
				GameObject btn = Instantiate (GridController.instance.gridButtonPref) as GameObject;
				btn.transform.SetParent (transform);
				btn.transform.position = CellPos (x, y, 0);
				GridButtonController cell = btn.GetComponent<GridButtonController> ();
				cell.x = x;
				cell.y = y;
				btn.GetComponent<Button> ().onClick.AddListener (cell.click);
				buttons [x, y] = btn;
			}
		}
	}

	void Start(){
		StartCoroutine (LoadMap ());
	}

	/// <summary>
	/// GridController.GenData reads GamePlayController's prefabs, which it publishes last in its
	/// Start, so the map waits for it.
	/// </summary>
	IEnumerator LoadMap(){
		while (GamePlayController.instance == null) {
			yield return null;
		}
		MapLevel mapLevel = MapLevelData.Instance.getMapLevelById (StUserMap.Instance.IDMoi ());
		TextAsset text = Resources.Load ("Map/" + mapLevel.tmx) as TextAsset;
		MapInfo map = ParseMap (JSONNode.Parse (text.text));

		GridController grid = GridController.instance;
		// Paths are ordered once Teemo is known; a HERO layer comes after the ITEM layer it hides under.
		List<MapInfoLayer> pathLayers = new List<MapInfoLayer> ();
		List<Vector2> teemoCells = new List<Vector2> ();
		foreach (MapInfoLayer layer in map.Layers) {
			if (layer.Data != null) {
				for (int i = 0; i < layer.Data.Length; i++) {
					if (layer.Data [i] == 0)
						continue;
					int x = i % map.Width;
					int y = i / map.Width;
					if (layer.Name == LayerName.PATH) {
						grid.data [x, y] = new GridItemModel (0, buttons [x, y], GridItemModel.Type.PATH);
					} else if (layer.Name == LayerName.BLOCKED) {
						grid.data [x, y] = new GridItemModel (0, buttons [x, y], GridItemModel.Type.BLOCK);
					}
				}
				if (layer.Name == LayerName.PATH) {
					pathLayers.Add (layer);
				}
				continue;
			}
			foreach (ObjectOnLayer obj in layer.Objects) {
				int x = obj.XMatrix;
				int y = obj.YMatrix;
				int w = obj.Width / map.TileWidth;
				int h = obj.Height / map.TileHeight;
				if (layer.Name == LayerName.ITEM) {
					// Like ItemModel's target offsets: the pivot sits between the columns and on the top row's pivot.
					GameObject item = Instantiate (Resources.Load ("Map/MapItem/Item/" + obj.Name) as GameObject,
						CellPos (x, y, -y - 0.5f) + new Vector3 (CELL_WIDTH_HALF * (w - 1), 0, 0), Quaternion.identity) as GameObject;
					item.name = obj.Name;
					item.GetComponent<ItemModel> ().x = x;
					item.GetComponent<ItemModel> ().y = y;
					for (int i = 0; i < w; i++) {
						for (int j = 0; j < h; j++) {
							grid.data [x + i, y + j] = new GridItemModel (int.Parse (obj.Name), item, GridItemModel.Type.ITEM);
							grid.data [x + i, y + j].nuCellObj = (w == 1 && h == 2) ? -2 : w * h;
						}
					}
				} else if (layer.Name == LayerName.TOWER) {
					int idHero = int.Parse (obj.Name);
					GameObject tower = Instantiate (Resources.Load ("Map/MapItem/Hero/" + idHero) as GameObject,
						CellPos (x, y, -y - 0.5f), Quaternion.identity) as GameObject;
					tower.name = obj.Name;
					grid.heroList.Add (tower.GetComponent<HeroModel> ());
					if (!grid.mapHeroInMap.ContainsKey (idHero)) {
						grid.mapHeroInMap.Add (idHero, HeroData.Instance.getHeroById (idHero));
						grid.mapHeroObj.Add (idHero, Resources.Load ("Map/MapItem/Hero/" + idHero) as GameObject);
					}
					// posPartx / posParty point from each cell to the other column / row of the tower.
					for (int i = 0; i < 2; i++) {
						for (int j = 0; j < 2; j++) {
							grid.data [x + i, y + j] = new GridItemModel (idHero, tower, GridItemModel.Type.TOWER, idHero % 10, grid.mapHeroInMap [idHero].atkRange);
							grid.data [x + i, y + j].posPartx = (i == 0) ? 1 : -1;
							grid.data [x + i, y + j].posParty = (j == 0) ? 1 : -1;
						}
					}
				} else if (layer.Name == LayerName.HERO) {
					GameObject hero = Instantiate (Resources.Load ("Map/MapItem/Hero/" + obj.Name) as GameObject,
						CellPos (x, y, -y - 0.5f), Quaternion.identity) as GameObject;
					hero.name = obj.Name;
					hero.SetActive (false);
					grid.data [x, y].hideHero = hero;
					grid.data [x, y].refGameObject.GetComponent<ItemModel> ().x = x;
					grid.data [x, y].refGameObject.GetComponent<ItemModel> ().y = y;
				} else if (layer.Name == LayerName.TEEMO) {
					numTeemo++;
					GamePlayController.instance.TimoHP.transform.position = CellPos (x, y, -y - 1f) + new Vector3 (0, CELL_HEIGHT * 1.5f, 0);
					for (int i = 0; i < w; i++) {
						for (int j = 0; j < h; j++) {
							grid.data [x + i, y + j] = new GridItemModel (0, GamePlayController.instance.TimoHP, GridItemModel.Type.TEEMO);
							teemoCells.Add (new Vector2 (x + i, y + j));
						}
					}
				}
			}
		}

		pathLayers.Sort ((a, b) => a.Properties.Id - b.Properties.Id);
		foreach (MapInfoLayer layer in pathLayers) {
			ListOfListPath.Add (OrderPath (layer, teemoCells));
		}

		grid.GenData ();
	}

	/// <summary>
	/// The layer's cells from its end away from Teemo to its end beside Teemo, as (x, y).
	/// </summary>
	List<Vector2> OrderPath(MapInfoLayer layer, List<Vector2> teemoCells){
		List<Vector2> cells = new List<Vector2> ();
		for (int i = 0; i < layer.Data.Length; i++) {
			if (layer.Data [i] != 0)
				cells.Add (new Vector2 (i % layer.Width, i / layer.Width));
		}
		Vector2 start = cells [0];
		float far = -1;
		foreach (Vector2 cell in cells) {
			int neighbours = 0;
			foreach (Vector2 other in cells) {
				if (Step (cell, other) == 1)
					neighbours++;
			}
			if (neighbours != 1)
				continue;
			float near = 0;
			for (int i = 0; i < teemoCells.Count; i++) {
				if (i == 0 || Step (cell, teemoCells [i]) < near)
					near = Step (cell, teemoCells [i]);
			}
			if (near > far) {
				far = near;
				start = cell;
			}
		}
		List<Vector2> path = new List<Vector2> ();
		path.Add (start);
		cells.Remove (start);
		while (cells.Count > 0) {
			int k = cells.FindIndex (c => Step (c, path [path.Count - 1]) == 1);
			if (k < 0)
				break;
			path.Add (cells [k]);
			cells.RemoveAt (k);
		}
		return path;
	}

	float Step(Vector2 a, Vector2 b){
		return Mathf.Abs (a.x - b.x) + Mathf.Abs (a.y - b.y);
	}

	Vector3 CellPos(int x, int y, float z){
		return new Vector3 (POS_CENTER [ROW - y - 2] [x].x, POS_CENTER [ROW - y - 2] [x].y, z);
	}

	MapInfo ParseMap(JSONNode node){
		MapInfo map = new MapInfo ();
		map.Width = node ["width"].AsInt;
		map.TileWidth = node ["tilewidth"].AsInt;
		map.TileHeight = node ["tileheight"].AsInt;
		for (int i = 0; i < node ["layers"].Count; i++) {
			JSONNode l = node ["layers"] [i];
			MapInfoLayer layer = new MapInfoLayer ();
			layer.Name = (LayerName)System.Enum.Parse (typeof(LayerName), l ["name"].Value);
			layer.Width = l ["width"].AsInt;
			layer.Properties.Id = l ["properties"] ["id"].AsInt;
			if (l ["type"].Value == "tilelayer") {
				layer.Data = new int[l ["data"].Count];
				for (int k = 0; k < layer.Data.Length; k++) {
					layer.Data [k] = l ["data"] [k].AsInt;
				}
			} else {
				for (int k = 0; k < l ["objects"].Count; k++) {
					JSONNode o = l ["objects"] [k];
					ObjectOnLayer obj = new ObjectOnLayer ();
					obj.Name = o ["name"].Value;
					obj.X = o ["x"].AsInt;
					obj.Y = o ["y"].AsInt;
					obj.Width = o ["width"].AsInt;
					obj.Height = o ["height"].AsInt;
					layer.Objects.Add (obj);
				}
			}
			map.Layers.Add (layer);
		}
		return map;
	}
}
