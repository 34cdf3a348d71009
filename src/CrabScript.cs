/*
 * Steers this enemy toward the object found as "Player". Start takes the chase speed from that
 * object's PlayerContollerMovements component and targets the Player-tagged transform. Each frame,
 * while within 25 units, the enemy turns gradually toward the target and moves along its facing.
 * Awake must run first so that Update has the cached transform.
 */
using UnityEngine;

[System.Serializable]
public class CrabScript : MonoBehaviour
{
    public Transform target;
    public int moveSpeed;
    public int rotationSpeed;
    public bool crabTouched;

    public Transform myTransform; //current transform data of this enemy

    public CrabScript(){
        // Defaults only; Start replaces moveSpeed with the player's chaserSpeed.
        moveSpeed = 70;
        rotationSpeed = 1;
    }

    public virtual void Awake()
    {
        myTransform = this.transform; //cache transform data for easy access/preformance
        crabTouched = false;
    }

    public virtual void Start()
    {

        var PlayerSource = GameObject.Find("Player");
        moveSpeed = (PlayerSource.GetComponent(typeof(PlayerContollerMovements)) as PlayerContollerMovements).chaserSpeed;
        target = GameObject.FindWithTag("Player").transform; //target the player
    }

    public virtual void Update()
    {

        if( Vector3.Distance( target.position , this.transform.position ) < 25){
            // Slerp by rotationSpeed times frame time turns only part way each frame, so the crab
            // curves in rather than snapping.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);

            //move towards the player
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
        }

    }
}
