/*
 * Logs one field from each data table at startup, by fixed ids, to show that the tables load and
 * the ids resolve.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	void Start ()
	{
        Debug.Log(HeroData.Instance.getHeroById(40031).atkSpeed);
        Debug.Log(ItemData.Instance.getItemById(20009).armtPath);

        Debug.Log(MapLevelData.Instance.getMapLevelById(100103).diamondPer);
        Debug.Log(BuyHeroData.Instance.getBuyHeroById(40031).type);
        Debug.Log(BuySkillData.Instance.getBuySkillById(82001).price);

        // For the loaders defined here, the first Instance read parses the CSV. An unknown id
        // returns null, and the member access then throws, ending Start before the remaining logs.
        Debug.Log(courseData.Instance.getcourseById(1004).coursepointX);
        Debug.Log(exchangeData.Instance.getexchangeById(1001).info);
        Debug.Log(giftData.Instance.getgiftById(110).paycode);
        Debug.Log(MonsterWaveData.Instance.getMonsterWaveById(10020105).monster);
        Debug.Log(MushroomData.Instance.getMushroomById(1).per);
        Debug.Log(SkillData.Instance.getSkillById(500015).buffTime);
        Debug.Log(MonsterData.Instance.getMonsterById(100154).resource);
        Debug.Log(TeemoSkillData.Instance.getTeemoSkillById(85001).skillDamage);

    }
	
	/// <summary>
	/// Empty: nothing runs per frame.
	/// </summary>
	void Update ()
    {
    
    }
}
