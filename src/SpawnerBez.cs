/*
 * Runs the same timed loop as Spawner but without effects or sound. After spawnDelay it creates a
 * random prefab from enemies every spawnTime seconds as a repeatable Chronos occurrence, and the
 * backward action destroys that instance when the timeline rewinds past it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Chronos;


public class SpawnerBez : BaseBehaviour
{
    public GameObject[] enemies;
    public float speed;    

    public float spawnTime = 5f;
    public float spawnDelay = 3f;

    public Vector2 DeathForce = new Vector2(0, 10);

    void Start()
    {
        StartCoroutine(Spawn());
    }

    IEnumerator Spawn()
    {
        yield return time.WaitForSeconds(spawnDelay);

        while (true)
        {
            int enemyIndex = Random.Range(0, enemies.Length);
            time.Do<GameObject>(true,
                () =>
                {                    
                    return Instantiate(enemies[enemyIndex], transform.position, transform.rotation);

                },
                (GameObject enemy) =>
                {                    
                    Destroy(enemy);                   
                });

            // Every particle system under this object restarts on each spawn.
            foreach (var ps in GetComponentsInChildren<ParticleSystem>())
            {
                ps.Play();
            }
            yield return time.WaitForSeconds(spawnTime);
        }
    }

   
}
