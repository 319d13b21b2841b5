/*
 * Moves a bullet forward at 200 units per second and removes it when its lifetime or its distance
 * budget runs out. With quality 3, that is 0.6 s or 600 units, so time always expires first.
 */
using UnityEngine;

public class SimpleBullet : MonoBehaviour {
    private float speed = 200;
    private float lifeTime = 1;
    private float spawnTime;
    private float dist = 1000;
    private Transform transformCache;
    private void OnEnable() {
        transformCache = this.transform;
        spawnTime = Time.time;
        dist = GameManager.cachedGameQuality * 200;
        lifeTime = GameManager.cachedGameQuality * 0.2f;
    }
    private void Update() {
        transformCache.position += transformCache.forward * speed * Time.deltaTime;
        dist -= speed * Time.deltaTime;
        if (Time.time > spawnTime + lifeTime || dist < 0) {
            Spawner.Destroy(this.gameObject);
        }
    }
}
