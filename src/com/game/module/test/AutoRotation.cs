/*
 * Sets the object's Y angle every frame to 5 degrees per second of Time.fixedTime while keeping
 * its X and Z angles, so it spins steadily.
 */
using com.game.module.test;
using UnityEngine;
namespace com.game.module.test
{
    /**
     *@ u81eau52a8u65cbu8f6c 
     * */
    public class AutoRotation : MonoBehaviour
    {
        void Update()
        {
            transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, 5 * Time.fixedTime, transform.rotation.eulerAngles.z));
        }
    }
}
