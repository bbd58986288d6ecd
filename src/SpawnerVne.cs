/*
 * Checks every frame with GameObject.Find whether an active object named EnemyName exists. If none
 * does, it creates the prefab along with a two-second effect and sound.
 */
using UnityEngine;
using Chronos;


public class SpawnerVne : BaseBehaviour
{
    public GameObject enemies;
    public float speed;
    public GameObject DamageEffect;
    public GameObject DamageEffectPos;
    public string EnemyName;
    public GameObject Saund;


    public float spawnTime = 5f;
    public float spawnDelay = 3f;
    public bool sost = false;
    public GameObject goArray;

    public Vector2 DeathForce = new Vector2(0, 10);

    void Start()
    {
        
    }

    void Update()
    {
           
            // GameObject.Find matches by name and skips inactive objects, so a deactivated enemy
            // also counts as missing.
            if (GameObject.Find(EnemyName) == null)
            {
                sost = true;
                var effect = Instantiate(DamageEffect, DamageEffectPos.transform.position, transform.rotation);
                Instantiate(enemies, transform.position, transform.rotation);
                Destroy(effect, 2f);

                var sound = Instantiate(Saund, gameObject.transform.position, transform.rotation);
                Destroy(sound, 2f);
            }            
            
            
        }
        
    }
