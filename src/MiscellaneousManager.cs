/*
 * Spawns side objects on a timer until StopSpawn cancels it. Starting 3.5 seconds after Start and
 * then every 2 seconds, one of two prefabs appears at a random offset from this object.
 * ObjectManager calls StopSpawn when its race ends.
 */
using UnityEngine;

public class MiscellaneousManager : MonoBehaviour
{
    public GameObject[] miscellaneousObjects = new GameObject[2];
    public GameObject[] miscellaneousDirections = new GameObject[4];
    private Vector3[] offset = new Vector3[4];

    void Start()
    {
        offset[0] = new Vector3(-4.5f, -2, 0);
        offset[1] = new Vector3(4.5f, -2, 0);
        offset[2] = new Vector3(-4, -2, 0);
        offset[3] = new Vector3(3, -2, 0);
        InvokeRepeating("spawnMiscellaneous", 3.5f, 2f);
    }

    void spawnMiscellaneous() {
        // Random.Range with ints excludes the upper bound, so x and y are each 0 or 1.
        int x = Random.Range(0, 2);
        int y = Random.Range(0, 2);
        if(x == 0) {
            // Here y picks offset[2] or offset[3]; y == 1 also turns the prefab 180° about Y and
            // tilts it 10.4° the other way.
            if(y == 1) {
                Instantiate(miscellaneousObjects[x], transform.position + offset[y + 2], Rotation(0,180,10.4f));
            }else {
                Instantiate(miscellaneousObjects[x], transform.position + offset[y + 2], Rotation(0,0,-10.4f));
            }
        }else {
            // The second prefab uses offset[0] or offset[1] and is given the direction object with
            // the same index.
            GameObject objClone = Instantiate(miscellaneousObjects[x], transform.position + offset[y], Quaternion.identity);
            objClone.GetComponent<MiscellaneousObject>().SetObjective(miscellaneousDirections[y]);
        }
    }

    /// <summary>
    /// Converts Euler angles in degrees to a quaternion via half-angle sines and cosines; for
    /// example (0, 180, 10.4) gives roughly (-0.091, 0.996, 0, 0).
    /// </summary>
    Quaternion Rotation(float angleX, float angleY, float angleZ ) {
        float x = angleX * Mathf.Deg2Rad;
        float y = angleY * Mathf.Deg2Rad;
        float z = angleZ * Mathf.Deg2Rad;
        float cosRoll = Mathf.Cos(x * .5f);
        float sinRoll = Mathf.Sin(x * .5f);
        float cosPitch = Mathf.Cos(y * .5f);
        float sinPitch = Mathf.Sin(y * .5f);
        float cosYaw = Mathf.Cos(z * .5f);
        float sinYaw = Mathf.Sin(z * .5f);
        float q_x = (sinRoll * cosPitch * cosYaw) - (cosRoll * sinPitch * sinYaw);
        float q_y = (cosRoll * sinPitch * cosYaw) + (sinRoll * cosPitch * sinYaw);
        float q_z = (cosRoll * cosPitch * sinYaw) - (sinRoll * sinPitch * cosYaw);
        float q_w = (cosRoll * cosPitch * cosYaw) + (sinRoll * sinPitch * sinYaw);
    
        return new Quaternion(q_x, q_y, q_z, q_w);
    }

    public void StopSpawn() {
        CancelInvoke();
    }
}
