/*
 * Collects a coin when the player touches its trigger. AddCoin makes the coin a child of the
 * player, plays the coin sound and turns off the coin's own collider so it cannot be collected
 * twice. It then starts a coroutine that moves the coin, in the player's local space, toward the
 * player's CoinDestination child and then destroys the coin.
 */
using UnityEngine;
using System.Collections;

public class Coin : MonoBehaviour
{
    public GameObject CoinLerpingPrefab;
    public Vector3 CoinFinalScale=new Vector3(0.01f,0.01f,0.01f);
    private float lerpSpeed;
    private Vector3 CoinStartScale;
    private float timeCount;
    private GameObject destination;
    private GameObject CoinLerping;
    private Vector3 initialPosition;
    private GameObject player;

    // Use this for initialization
    void Start()
    {
        lerpSpeed = 0.05f;
        timeCount = 0.000f;
        destination = GameObject.Find("CoinDestination").gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
            AddCoin();
    }

    public void AddCoin()
    {
        player = GameObject.FindWithTag("Player").gameObject;
        transform.parent = player.transform;

        CoinStartScale = transform.localScale;
        // The destination is looked up under the player so that both positions in the lerp are in
        // the player's local space.
        destination = player.transform.Find("CoinDestination").gameObject;
        // This is read after reparenting, so it is the start position relative to the player.
        initialPosition = transform.localPosition;

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.COIN);
        GetComponent<Collider>().enabled = false;
        StartCoroutine(LerpCoinToDestination());
    }

    IEnumerator LerpCoinToDestination()
    {
        do
        {
            yield return new WaitForSeconds(Time.deltaTime);
            // Each step adds 0.05, so the loop ends after about 21 steps. Vector3.Lerp clamps t
            // above 1 to the destination.
            timeCount += lerpSpeed;
            transform.localPosition = Vector3.Lerp(initialPosition, destination.transform.localPosition, timeCount);
        } while (timeCount <= 1);

        Destroy(this.gameObject);
    }
}
