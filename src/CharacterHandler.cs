/*
 * Drives one character through its NavMeshMovement component. Callers set its speed and
 * destinations. While a look target is held, each physics step turns the character toward its
 * partner. Start must run before the other calls, because it initializes the movement component
 * and finds the partner's handler.
 */
using UnityEngine;
using UnityEngine.AI;

public class CharacterHandler : MonoBehaviour
{
    private NavMeshMovement navMeshMovement;
    [Header("Character Properties")]
    public GameObject significantOther;
    public Vector3 destination;
    public GameObject character;
    [Header("Public Properties")]
    public float baseSpeed;
    public float rotateSpeed;
    [Header("Read Properties")]
    [SerializeField]
    public CharacterHandler significantOtherHandler;

    [SerializeField]
    private float currentSpeed;
    [SerializeField]
    private Transform LookObject;

    public void SetSpeed(float newSpeed)
    {
        // The speed is kept here and also passed to the movement component.
        currentSpeed = newSpeed;
        navMeshMovement.UpdateSpeed(newSpeed);
    }

    public void SetNewDestination(Vector3 newDes)
    {
        // Clearing the look target first stops FixedUpdate from turning the character while it
        // walks.
        TurnAwayFromSignificantOther();
        // The destination field is assigned before SetDestination is called.
        destination = newDes;
        navMeshMovement.SetDestination();
    }

    public void StopDestination()
    {
        // Sets the partner as the look target, so FixedUpdate keeps the character facing the
        // partner until the next SetNewDestination.
        RotateTowardsSignificantOther();
        navMeshMovement.DisableMovement();
    }

    public void RotateTowardsSignificantOther()
    {
        LookObject = significantOtherHandler.character.transform;
        navMeshMovement.RotateCharacterTowards(LookObject);
    }

    public void TurnAwayFromSignificantOther()
    {
        LookObject = null;
    }

    void Start()
    {
        navMeshMovement = gameObject.GetComponent<NavMeshMovement>();
        navMeshMovement.Initialize();
        // significantOther must carry a CharacterHandler, or turning toward the partner fails.
        significantOtherHandler = significantOther.GetComponent<CharacterHandler>();
        SetSpeed(baseSpeed);
    }

    void FixedUpdate()
    {
        if (LookObject != null)
        {
            RotateTowardsSignificantOther();
        }
    }

    void Update()
    {
        
    }
}
