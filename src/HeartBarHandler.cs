/*
 * Animates two hearts that move apart as heart health falls. Each frame the displayed health eases
 * toward the latest target. Each heart is then placed left or right of its parent by the missing
 * fraction of health times 800. Initialize supplies the value handler and the starting values.
 */
using UnityEngine;

public class HeartBarHandler : MonoBehaviour
{
    private float barEdge = 800;
    private GameValueHandler gameValueHandler;
    public float heartSpeed;
    public GameObject leftHeart;
    public GameObject rightHeart;

    private float turnedOff;
    private float heartHealth;
    private float lerpHeartHealth;

    void UpdateLeftHeart()
    {
        // Example: with a maximum of 10 and health 7.5, the offset is -(2.5/10*800) = -200. At
        // full health both hearts sit at 0.
        leftHeart.transform.localPosition = new Vector3(-((gameValueHandler.maxHeartHealth - heartHealth) / gameValueHandler.maxHeartHealth * barEdge), 0, 0);
    }

    void UpdateRightHeart()
    {
        rightHeart.transform.localPosition = new Vector3(((gameValueHandler.maxHeartHealth - heartHealth) / gameValueHandler.maxHeartHealth * barEdge), 0, 0);
    }

    public void UpdateBar()
    {
        // Each frame covers the fraction deltaTime*heartSpeed of the remaining gap, so the value
        // approaches the target without a fixed duration. Mathf.Lerp clamps that fraction, so a
        // value of 1 or more jumps straight to the target.
        heartHealth = Mathf.Lerp(heartHealth, lerpHeartHealth, Time.deltaTime * heartSpeed);

        UpdateLeftHeart();
        UpdateRightHeart();
    }

    public void UpdateBarHeartHealth(float newHeartHealth)
    {
        lerpHeartHealth = newHeartHealth;
    }

    public void Initialize()
    {
        gameValueHandler = GameObject.Find("GameSingletons").GetComponent<GameValueHandler>();
        heartHealth = gameValueHandler.heartHealth;
        lerpHeartHealth = gameValueHandler.heartHealth;
    }

    void Update()
    {
        UpdateBar();
    }
}
