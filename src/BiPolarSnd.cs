/*
 * Plays one FMOD event when a drag starts and another when the dragged actor goes idle. Both
 * instances are created once in Start and released on destroy.
 */
using UnityEngine;

public class BiPolarSnd : MonoBehaviour {

    [FMODUnity.EventRef]
    public string m_ActivationSnd = string.Empty;
    [FMODUnity.EventRef]
    public string m_DeActivationSnd = string.Empty;

    FMOD.Studio.EventInstance m_ActivationEvent;
    FMOD.Studio.EventInstance m_DeActivationEvent;

    void Start()
    {
        // An empty path skips creating that event's instance.
        if (m_ActivationSnd != string.Empty)
            m_ActivationEvent = FMODUnity.RuntimeManager.CreateInstance(m_ActivationSnd);

        if (m_DeActivationSnd != string.Empty)
            m_DeActivationEvent = FMODUnity.RuntimeManager.CreateInstance(m_DeActivationSnd);
    }

    void OnDestroy()
    {
        if (m_ActivationEvent != null)
            m_ActivationEvent.release();

        if (m_DeActivationEvent != null)
            m_DeActivationEvent.release();
    }

    /// <summary>
    /// Restarts the same instance on every drag start instead of creating a new one.
    /// </summary>
    public void DragActorDragStart()
    {
        if (m_ActivationEvent != null)
            m_ActivationEvent.start();
    }

    public void DragActorEnterIdle()
    {
        if (m_DeActivationEvent != null)
            m_DeActivationEvent.start();
    }
}
