/*
 * Forwards its object's trigger contacts to Avatar's game-over handler.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour
{
    public Avatar _avatar;
    private void OnTriggerEnter(Collider collision)
    {
        _avatar.OnTriggerEnter(collision);
    }
}
