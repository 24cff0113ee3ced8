using UnityEngine;

//This script is attached to the managers object that is kept across scenes.
//Holds the level-complete particles, shown when a level is won.
public class ParticleManager : MonoBehaviour {
    public static ParticleManager Instance;
    public GameObject LevelCompleted;

    void Awake()
    {
        Instance = this;
    }
}
