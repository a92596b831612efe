/*
 * One row of csv/MonsterWave as filled by MonsterWaveData.
 */
using UnityEngine;
public class MonsterWave
{
    public int id;
    public float difficulty;
    public int pathnum;
    public int wavenum;
    public string monster;
}
