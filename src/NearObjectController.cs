/*
 * Each frame, collects every AICharacterControl whose collider lies within radius of
 * areaCenterPoint. When any are found, it checks global flags: the fire or car-fire flag, or the
 * active police flag, makes every enabled character in range run through RunOnFire. IsFire then
 * clears runOnFire and PoliceManFire clears policeManActive, so one trigger reaches only the
 * characters in range on that frame. Start clears runOnFire.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class NearObjectController : MonoBehaviour
{
    public List<AICharacterControl> nearObjects = new List<AICharacterControl>();
    public float radius = 30f;
    Collider[] objects;
    StatusInGame status;
    public Transform areaCenterPoint;
    // Start is called before the first frame update
    void Start()
    {
        GlobalConstant.runOnFire = false;
    }

    // Update is called once per frame
    void Update()
    {
        objects = Physics.OverlapSphere(areaCenterPoint.transform.position, radius);
        
        // A character with several colliders in range is added once per collider.
        nearObjects = objects.Where(e => e.GetComponent<AICharacterControl>() != null)
            .Select(d => d.GetComponent<AICharacterControl>()).ToList();
        nearObjects = nearObjects.Where(d => d != null).ToList();
        if (nearObjects.Count > 0)
        {
            if (GlobalConstant.runOnFire == true || GlobalConstant.isHumanFireOnCar == true)
            {
                IsFire();
            }
            if (GlobalConstant.policeManActive == true)
            {
                PoliceManFire();
            }
        }
    }

    
    public enum CharacterAction
    {
        Fighter,
        Runner,
        Shooter,
        PoliceManStatic,
        PoliceMan,
        Other
    }
    public void IsFire()
    {
        for (int i = 0; i <= nearObjects.Count - 1; i++)
        {
            if (nearObjects[i].enabled == true)
            {
                    nearObjects[i].RunOnFire();
                    // Removing an item and then decrementing i keeps the next item from being
                    // skipped; disabled characters stay in the list.
                    nearObjects.RemoveAt(i);
                    i--;
            }
        }
        GlobalConstant.runOnFire = false;
    }

    public void PoliceManFire()
    {

        for (int i = 0; i <= nearObjects.Count - 1; i++)
        {
            if (nearObjects[i].enabled == true)
            {
                    nearObjects[i].RunOnFire();
                    nearObjects.RemoveAt(i);
                    i--;
            }
        }
        GlobalConstant.policeManActive = false;
    }
}
