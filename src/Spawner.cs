/*
 * Spawns a random enemy prefab every spawnTime seconds after an initial spawnDelay, with an effect
 * and a sound that each last two seconds. Each spawn is a repeatable Chronos occurrence, so
 * rewinding the timeline destroys the enemy again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Chronos;


public class Spawner : BaseBehaviour
{
    public GameObject[] enemies;
    public float speed;
    public GameObject DamageEffect;
    public GameObject DamageEffectPos;
    public GameObject Saund;

    public float spawnTime = 5f;
    public float spawnDelay = 3f;

    public Vector2 DeathForce = new Vector2(0, 10);

    void Start()
    {
        StartCoroutine(Spawn());
    }

    IEnumerator Spawn()
    {
        // Waits run on this object's Chronos timeline, so they stretch or stop with its time
        // scale.
        yield return time.WaitForSeconds(spawnDelay);

        while (true)
        {
            // Integer Random.Range excludes its upper bound, so with three prefabs the index is 0,
            // 1 or 2.
            int enemyIndex = Random.Range(0, enemies.Length);
            time.Do<GameObject>(true,
                () =>
                {
                    var effect = Instantiate(DamageEffect, DamageEffectPos.transform.position, transform.rotation);
                    Destroy(effect, 2f);

                    var sound = Instantiate(Saund, DamageEffectPos.transform.position, transform.rotation);
                    Destroy(sound, 2f);

                    return Instantiate(enemies[enemyIndex], transform.position, transform.rotation);

                },
                (GameObject enemy) =>
                {
                    // This backward action receives the enemy made by the forward action and
                    // replays the effect and sound as it removes that enemy.
                    var effect = Instantiate(DamageEffect, DamageEffectPos.transform.position, transform.rotation);
                    Destroy(effect, 2f);

                    var sound = Instantiate(Saund, gameObject.transform.position, transform.rotation);
                    Destroy(sound, 2f);

                    Destroy(enemy);                   
                });

            foreach (var ps in GetComponentsInChildren<ParticleSystem>())
            {
                ps.Play();
            }
            yield return time.WaitForSeconds(spawnTime);
        }
    }

   
}
