/*
 * Queues enemy spawn records and, after a fixed delay, dequeues them one at a time and
 * instantiates the matching prefab at the recorded position and rotation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnManager : MonoBehaviour {

	public GameObject shark;
	Queue<EnemyBO> enemySpawnPool;
	EnemyBO tempEnemyObject;
	int enemySpawnInterval;
	float enemySpawnTimeStamp;

	// Use this for initialization
	void Awake () {
		enemySpawnPool = new Queue<EnemyBO> ();
		tempEnemyObject = new EnemyBO ();
		enemySpawnTimeStamp = Time.time;
		enemySpawnInterval = 10;
	}

	void enemySpawnCheck(){
		if (enemySpawnPool.Count > 0) {
			spawnEnemy (enemySpawnPool.Dequeue ());
		}
	}

	public void saveEnemyTransform(EnemyBO enemy){
		tempEnemyObject.enemyName = enemy.enemyName;
		tempEnemyObject.enemyPosition = enemy.enemyPosition;
		tempEnemyObject.enemyRotation = enemy.enemyRotation;
		enemySpawnPool.Enqueue(tempEnemyObject);
		// Each save schedules one check 10 seconds later, and each check dequeues at most one
		// record.
		Invoke("enemySpawnCheck",enemySpawnInterval);
	}

	void spawnEnemy(EnemyBO enemy){
		// Only SHARK records spawn anything; other names are dequeued and dropped.
		if (enemy.enemyName.Equals (EnemyBO.Enemies.SHARK)) {
			Instantiate(shark, enemy.enemyPosition, enemy.enemyRotation);
		}
	}
}
