/*
 * Covers the view with a container's children by growing or shrinking them one after another, then
 * runs a callback. Awake sets every child to full size, ForceIn collapses them to zero, and each
 * fade method starts a coroutine that scales them between the two. FadeOut also fades music and
 * ambiance; OnlyCameraFadeOut does not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraFader : MonoBehaviour {
    [SerializeField]
    private Transform _container;
    [SerializeField]
    private float _sphereSize;
    
    public delegate void CameraFaderCallback();

    private float sphereSize {
        // A serialized size of zero falls back to the shared transition size.
        get { return (_sphereSize == 0 ? Variables.Transitions.SphereSize : _sphereSize); }
    }
    private float scaleTime {
        get { return Variables.Transitions.ScaleTime; }
    }
    private float spawnTime {
        get { return Variables.Transitions.SpawnTime; }
    }

    private void Awake() {
        // Set the transforms of each of the circle objects to the right size.
        for(int i = 0; i < _container.childCount; i++) {
            _container.GetChild(i).transform.localScale = new Vector3(sphereSize, sphereSize);
        }
    }
    /// <summary>
    /// Start scaled at 0.
    /// </summary>
    public void ForceIn() {
        for(int i = 0; i < _container.childCount; i++) {
            _container.GetChild(i).transform.localScale = Vector3.zero;
        }
    }
    /// <summary>
    /// Start scaled at max.
    /// </summary>
    /// <param name="callback">Callback to call upon completion.</param>
    public void OnlyCameraFadeOut(CameraFaderCallback callback) {
        StartCoroutine(Behavior(Vector3.zero, new Vector3(sphereSize, sphereSize), callback));
    }
    /// <param name="callback">Callback to call upon completion.</param>
    public void FadeOut(CameraFaderCallback callback) {
        MusicPlayer.FadeOut();
        AmbiancePlayer.FadeOut();
        StartCoroutine(Behavior(Vector3.zero, new Vector3(sphereSize, sphereSize), callback));
    }
    /// <param name="callback">Callback to call upon completion.</param>
    public void FadeIn(CameraFaderCallback callback) {
        StartCoroutine(Behavior(new Vector3(sphereSize, sphereSize), Vector3.zero, callback));
    }

    /// <summary>
    /// Children start one per spawnTime seconds, in child order, and each takes scaleTime seconds
    /// to go from `from` to `to`. Both are Vector2, so z is always zero.
    /// </summary>
    private IEnumerator Behavior(Vector2 from, Vector2 to, CameraFaderCallback callback) {
        int max = _container.childCount;
        float[] counters = new float[max];
        float spawnCounter = 0;
        int top = 0;
        while(true) {
            spawnCounter += Time.deltaTime;
            if (spawnTime <= 0) {
                top = max;
            } else {
                // With spawnTime 0.1 and 0.25 s elapsed, floor gives 2, so the first two children
                // animate. At least one always does, and never more than the child count.
                top = Mathf.FloorToInt(spawnCounter / spawnTime);
                top = Math.Min(max, Math.Max(1, top));
            }

            bool change = false;
            for(int i = 0; i < top; i++) {
                // The loop ends on the first frame where no started child is below scaleTime. That
                // frame still sets each scale, and Lerp clamps it to `to`.
                if (counters[i] < scaleTime) {
                    change = true;
                }
                // Scale the transform of each sphere object accordingly.
                _container.GetChild(i).transform.localScale = Vector3.Lerp(from, to,
                    counters[i] / scaleTime);
                counters[i] += Time.deltaTime;
            }
            if (!change) {
                break;
            }
            yield return null;
        }
        // Runs once, after the last frame.
        if(callback != null) {
            callback.Invoke();
        }
    }
}
