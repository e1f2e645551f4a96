/*
 * On Start, generates a slug and a hero through MSObjectGenerator, names the slug, and places both
 * at fixed local positions, with the hero 200 units below the slug.
 */
using UnityEngine;

public class TestBasicEnemy : MonoBehaviour
{
    public GameObject test;
    public Transform pos1;
    public Transform pos2;
    public Transform center;
    float delta = 0;



    void Start()
    {
        GameObject spawnObject = MSObjectGenerator.Instance.GenerateMSSlug(1003);
        spawnObject.transform.localPosition = new Vector3(1600.0f, 500.0f, 0);
        spawnObject.name = "slug";

        GameObject heroObject = MSObjectGenerator.Instance.GenerateMSHero(101, "Skin1", 1001, 1011, 20021101);
        heroObject.transform.localPosition = new Vector3(1600.0f, 300.0f, 0);
    }

    void Update()
    {

    }
}
