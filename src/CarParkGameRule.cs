/*
 * Round settings component holding time, missions, the loader and its snow clearer; Awake
 * publishes the latest instance as single.
 */
using UnityEngine;

public class CarParkGameRule : MonoBehaviour
{
    public static CarParkGameRule single;
    public float time;
    public GameObject userLoader;
    public IngameMission ingameMission = new IngameMission();
    public LoaderSnowClearer loaderSnowClearer;

    void Awake()
    {
        single = this;
    }
}
