/*
 * A ScriptableObject asset that stores three float particle settings.
 */
using UnityEngine;

public class SpineParticleSetting : ScriptableObject
{
    public float pLight;//发光度
    public float pPhase;//相位
    public float pFrequency;//频率
}
