/*
 * Pauses and resumes particle effects, either all at once through the static Toggle or per object
 * according to whether any of its sprite renderers is on screen. Init fills the particle and
 * sprite arrays and registers the helper in a shared static list that Toggle walks; OnDestroy
 * removes it again. While Toggle has disallowed play, Update does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleSystemHelper : MonoBehaviour
{
    private static readonly List<ParticleSystemHelper> _helpers = new List<ParticleSystemHelper>();

    private static bool _allowPlay = true;
    /// <summary>
    /// Pausing applies to every registered helper. Resuming skips helpers with sprite renderers,
    /// which stay paused with particlesEnabled false until Update finds one of their sprites
    /// visible.
    /// </summary>
    public static void Toggle(bool play)
    {
        _allowPlay = play;
        for (int p = 0; p < _helpers.Count; p++)
        {
            ParticleSystemHelper currentSystem = _helpers[p];
            if (_allowPlay)
            {
                if (currentSystem.checkRenderersVisibility.Length > 0)
                {
                    continue;
                }
            }

            currentSystem.particlesEnabled = _allowPlay;
            for (int i = 0; i < currentSystem.particleSystems.Length; i++)
            {
                if (_allowPlay)
                {
                    currentSystem.particleSystems[i].Play();
                }
                else
                {
                    currentSystem.particleSystems[i].Pause();
                }
            }
        }
    }

    private ParticleSystem[] particleSystems;
    private Renderer[] checkRenderersVisibility;
    private bool particlesEnabled = true;

    public void Init(bool spriteRequired = true)
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>(true);
        checkRenderersVisibility = GetComponentsInChildren<SpriteRenderer>(true);
        // With no particles, or no sprites when sprites are required, there is nothing to manage,
        // so the component removes itself and never joins the list.
        if (particleSystems.Length == 0 || (spriteRequired && checkRenderersVisibility.Length == 0))
        {
            Destroy(this);
            return;
        }
        for (int i = 0; i < particleSystems.Length; i++)
        {
            particleSystems[i].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            particleSystems[i].GetComponent<Renderer>().receiveShadows = false;
        }

        _helpers.Add(this);
    }

    private void OnDestroy()
    {
        _helpers.Remove(this);
    }

    private void Update()
    {
        if (!_allowPlay) {
            return;
        }
    
        // The arrays stay null until Init runs, so Update waits for it.
        if (particleSystems == null || checkRenderersVisibility == null)
        {
            return;
        }

        if (checkRenderersVisibility.Length == 0)
        {
            return;
        }

        // newState ends up true only when the playback state disagrees with visibility: playing
        // with no visible sprite, or paused with one visible.
        var newState = particlesEnabled;
        for (int i = 0; i < checkRenderersVisibility.Length; i++)
        {
            Renderer r = checkRenderersVisibility[i];
            if (r == null)
            {
                continue;
            }
            if (!r.isVisible)
            {
                continue;
            }
            newState = !newState;
            break;
        }

        if (!newState)
        {
            return;
        }

        // Flips playback to match, pausing if playing and playing if paused, then records the new
        // state.
        for (int i = 0; i < particleSystems.Length; i++)
        {
            if (particlesEnabled)
            {
                particleSystems[i].Pause();
            }
            else
            {
                particleSystems[i].Play();
            }
        }

        particlesEnabled = !particlesEnabled;
    }
}
