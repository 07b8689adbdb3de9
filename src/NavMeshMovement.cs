/*
 * Moves one character through a NavMeshAgent for the CharacterHandler on the same GameObject.
 * Initialize must run before any other method, since it fetches both the handler and the agent.
 * The other methods then set speed, stop or resume the agent, send it to the handler's
 * destination, check arrival and turn the character.
 */
using UnityEngine;
using UnityEngine.AI;

// attatched to individual character
public class NavMeshMovement : MonoBehaviour
{
    NavMeshAgent navMeshAgent;
    GameObject parent;
    CharacterHandler characterHandler;

    public void UpdateSpeed(float currentSpeed)
    {
        navMeshAgent.speed = currentSpeed;
    }

    public void Initialize() {
        characterHandler = this.gameObject.GetComponent<CharacterHandler>();
        // The agent is taken from the handler's character object, not from this GameObject.
        navMeshAgent = characterHandler.character.GetComponent<NavMeshAgent>();
    }

    public void EnableMovement() {
        navMeshAgent.isStopped = false;
    }

    public void DisableMovement() {
        navMeshAgent.isStopped = true;
    }

    public void SetDestination() {
        EnableMovement();
        navMeshAgent.SetDestination(characterHandler.destination);
    }


    public bool CheckIfAtDestination() {
        // Arrival needs no path still being computed, distance within stopping range, and either
        // no path or zero velocity.
        if (!navMeshAgent.pathPending) {
            if (navMeshAgent.remainingDistance <= navMeshAgent.stoppingDistance) {
                if (!navMeshAgent.hasPath || navMeshAgent.velocity.sqrMagnitude == 0f) {
                    print("reached destnation");
                    return true;
                }
            }
        }
        return false;
    }

    public void RotateCharacterTowards(Transform target) {
        Quaternion rot = Quaternion.LookRotation((target.position - characterHandler.character.transform.position).normalized);
        // Slerp covers only part of the turn per call, so this must be called every frame to
        // finish.
        characterHandler.character.transform.rotation = Quaternion.Slerp(characterHandler.character.transform.rotation, rot, Time.deltaTime * characterHandler.rotateSpeed);
    }
}
