/*
 * When a collider whose tag contains "Player" enters this trigger, it starts the tunnel effect if
 * isEffectStop is set, and otherwise stops it.
 */
using UnityEngine;

public class EffectStopStart : MonoBehaviour {
    public EffectController effectControll;
    public bool isEffectStop;
    void OnTriggerEnter(Collider c)
    {
        Debug.Log("tag " + c.tag);
        if (c.tag.Contains("Player"))
        {
            if (isEffectStop)
                effectControll.TunnelEffectStart();
            else
            {
                Debug.Log("stop....... ");

                effectControll.TunnelEffectStop();
            }
        }
    }

}
