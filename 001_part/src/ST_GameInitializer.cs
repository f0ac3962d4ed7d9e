/*
 * Base MonoBehaviour whose subclasses supply Initialize as their setup entry point.
 */
using UnityEngine;

public abstract class ST_GameInitializer : MonoBehaviour
{
    public abstract void Initialize();
}
