/*
 * Moves an obstacle diagonally while the round is started and going. It bounces off tagged border
 * triggers and ends the round when it touches the kite. The speed on each axis and the spin are
 * picked once at random. A multiplier grows by 0.01 per running second, so the speed doubles after
 * about 100 seconds.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    private Vector3 speed;
    private float rotationSpeed;
    private Vector3 currentPos;

    private float speedFactor = 1f;

    // Use this for initialization
    void Start()
    {
        speed = new Vector3(Random.Range(0.5f, 1f), Random.Range(0.5f, 1f), 0f);
        rotationSpeed = Random.Range(-0.5f, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameScenarioScript.isStarted && GameScenarioScript.isGoing)
        {
            if (speedFactor < 2f)
            {
                speedFactor += 0.01f*Time.deltaTime;
            }
            currentPos = transform.position;
            currentPos += speed * Time.smoothDeltaTime * speedFactor;
            transform.position = currentPos;
            transform.Rotate(new Vector3(0f, 0f, rotationSpeed));
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "TopBorder" || other.gameObject.tag == "BottomBorder")
        {
            // Flipping the spin together with the bounce makes the tumble reverse at each wall.
            speed.y *= -1f;
            rotationSpeed *= -1f;
        }
        if (other.gameObject.tag == "RightBorder" || other.gameObject.tag == "LeftBorder")
        {
            speed.x *= -1f;
            rotationSpeed *= -1f;
        }
        // Any contact with the kite calls Hitted, which stops the round and saves the scores.
        if (other.gameObject.tag == "Kite")
        {
            GameScenarioScript.Hitted();
        }
    }
}
