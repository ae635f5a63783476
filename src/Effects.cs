/*
 * Plays particle effects by keeping one cached instance per EffectID. The first request for an id
 * loads the prefab from the Effects folder through ResourceManager and instantiates it. Later
 * requests move, configure and restart that same instance. The Play overloads and PlayEX place it
 * under a shared "Effects" root object, AttachParticle places it under a caller's transform, and
 * Stop stops and hides it while keeping it for reuse. Entries whose object was destroyed compare
 * equal to null, so each entry point drops them and reloads the effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class Effects
{

	/// <summary>
	/// Each id has one instance. Playing an id that is already showing moves and restarts that
	/// object rather than creating a second one.
	/// </summary>
	private Dictionary<EffectID, ParticleSystem> allEffects = new Dictionary<EffectID, ParticleSystem>();

    private static Effects instance;
    public static Effects Instance
    {
        get
        {
            // The shared parent is created together with the singleton. Play, PlayEX and the
            // Vector3 overload parent new instances to effectParent.transform, so it has to exist
            // before they run.
            if (instance == null)
            {
                instance = new Effects();
                if (effectParent == null)
                {
                    effectParent = new GameObject("Effects");
                    effectParent.transform.position = Vector3.zero;
                    effectParent.transform.rotation = Quaternion.identity;

                }
            }

            return instance;
        }
    }

    /// <summary>
    /// Prefabs are loaded from Path.Combine of this folder and the EffectID's enum name, and the
    /// new object is given that same name.
    /// </summary>
    readonly string effectDir = "Effects";
    private static GameObject effectParent;


    public IEnumerator Initial()
    {

        yield break;
    }

    /// <summary>
    /// Returns null for an id that has never been played, because TryGetValue leaves the out value
    /// at its default.
    /// </summary>
    public ParticleSystem GetParticleSystem(EffectID id)
	{
		ParticleSystem particleSystem;

		allEffects.TryGetValue(id, out particleSystem);

		return particleSystem;
    }

	public ParticleSystem Play(EffectID effectId, Vector3 effectPosition, float scale = 1, Quaternion rotation = default(Quaternion), bool loop = false)
	{
		// A destroyed Unity object still keeps its key but compares equal to null. Removing the
		// entry lets the next block reload the prefab instead of using a dead reference.
		if (allEffects.ContainsKey(effectId) == true && allEffects[effectId] == null) {
			allEffects.Remove(effectId);
		}

		if (allEffects.ContainsKey(effectId) == false)
		{
			GameObject loadEffectObj = ResourceManager.Instance.Load<GameObject>(Path.Combine(effectDir, effectId.ToString()));
			GameObject particleObject = GameObject.Instantiate(loadEffectObj);
			particleObject.name = effectId.ToString();
			particleObject.transform.SetParent(effectParent.transform);

			ParticleSystem particle = particleObject.GetComponent<ParticleSystem> ();
			ParticleSystem.MainModule main = particle.main;
			// With playOnAwake off, activating the object does not start it. Playback begins only
			// from the Play call at the end.
			main.playOnAwake = false;

			allEffects.Add(effectId, particle);
		}

		ParticleSystem particleSystem = allEffects[effectId];
		// Stop deactivates the object, so a reused instance has to be switched back on here.
		particleSystem.gameObject.SetActive(true);
		particleSystem.transform.position = effectPosition;
		particleSystem.transform.rotation = rotation;
		ParticleSystem.MainModule main1 = particleSystem.main;
		main1.loop = loop;
		// This includes inactive children and the root's own ParticleSystem, so the root also gets
		// the loop flag and the uniform scale.
		var childParticles = particleSystem.GetComponentsInChildren<ParticleSystem> (true);
        if (childParticles != null && childParticles.Length > 0)
        {
            foreach (var childParticle in childParticles)
            {
                var childMain = childParticle.main;
                childMain.loop = loop;
                childParticle.transform.localScale = Vector3.one * scale;
                // Start rotation is changed only for a non-zero Euler rotation. Once
                // startRotation3D is set on a cached child it stays set for later calls. The
                // angles are converted from degrees to radians, so 90 becomes about 1.571.
                if (rotation.eulerAngles.Equals(Vector3.zero) == false)
                {
                    // 用两个开关来开关旋转，否则出问题
                    childMain.startRotation3D = true;
                    Vector3 angle = rotation.eulerAngles;
                    childMain.startRotationX = angle.x * Mathf.Deg2Rad;
                    childMain.startRotationY = angle.y * Mathf.Deg2Rad;
                    childMain.startRotationZ = angle.z * Mathf.Deg2Rad;
                }
            }
        }

        // Rewinding to zero and calling Play(true) restarts the root and all its children from the
        // beginning, even if the effect was already running.
        particleSystem.time = 0;
		particleSystem.Play(true);
		return  particleSystem;
	}

    /// <summary>
    /// Does the same as the float-scale Play, except that the children's start rotation is never
    /// touched.
    /// </summary>
    public ParticleSystem PlayEX(EffectID effectId, Vector3 effectPosition, float scale = 1, Quaternion rotation = default(Quaternion), bool loop = false)
    {
        if (allEffects.ContainsKey(effectId) == true && allEffects[effectId] == null)
        {
            allEffects.Remove(effectId);
        }

        if (allEffects.ContainsKey(effectId) == false)
        {
            GameObject loadEffectObj = ResourceManager.Instance.Load<GameObject>(Path.Combine(effectDir, effectId.ToString()));
            GameObject particleObject = GameObject.Instantiate(loadEffectObj);
            particleObject.name = effectId.ToString();
            particleObject.transform.SetParent(effectParent.transform);

            ParticleSystem particle = particleObject.GetComponent<ParticleSystem>();
            ParticleSystem.MainModule main = particle.main;
            main.playOnAwake = false;

            allEffects.Add(effectId, particle);
        }

        ParticleSystem particleSystem = allEffects[effectId];
        particleSystem.gameObject.SetActive(true);
        particleSystem.transform.position = effectPosition;
        particleSystem.transform.rotation = rotation;
        ParticleSystem.MainModule main1 = particleSystem.main;
        main1.loop = loop;

        var childParticles = particleSystem.GetComponentsInChildren<ParticleSystem>(true);
        if (childParticles != null && childParticles.Length > 0)
        {
            foreach (var childParticle in childParticles)
            {
                var childMain = childParticle.main;
                childMain.loop = loop;
                childParticle.transform.localScale = Vector3.one * scale;
            }
        }

        particleSystem.time = 0;
        particleSystem.Play(true);
        return particleSystem;
    }

    /// <summary>
    /// In this overload each child's localScale is set directly to the given vector, so the axes
    /// can be scaled unevenly.
    /// </summary>
    public ParticleSystem Play(EffectID effectId, Vector3 effectPosition, Vector3 scale, Quaternion rotation = default(Quaternion), bool loop = false)
    {
        if (allEffects.ContainsKey(effectId) == true
            && allEffects[effectId] == null)
        {
            allEffects.Remove(effectId);
        }

        if (allEffects.ContainsKey(effectId) == false)
        {
            GameObject loadEffectObj = ResourceManager.Instance.Load<GameObject>(Path.Combine(effectDir, effectId.ToString()));
            GameObject particleObject = GameObject.Instantiate(loadEffectObj) as GameObject;
            particleObject.name = effectId.ToString();
            particleObject.transform.SetParent(effectParent.transform);

            ParticleSystem particle = particleObject.GetComponent<ParticleSystem>();

            ParticleSystem.MainModule main = particle.main;
            main.playOnAwake = false;

            allEffects.Add(effectId, particle);
        }

        ParticleSystem _particleSystem = allEffects[effectId] as ParticleSystem;
        _particleSystem.gameObject.SetActive(true);
        _particleSystem.transform.position = effectPosition;
        _particleSystem.transform.rotation = rotation;
        ParticleSystem.MainModule main1 = _particleSystem.main;
        main1.loop = loop;
        var childParticles = _particleSystem.GetComponentsInChildren<ParticleSystem>(true);
        if (childParticles != null && childParticles.Length > 0)
        {
            foreach (var childParticle in childParticles)
            {
                var childMain = childParticle.main;
                childMain.loop = loop;
                childParticle.transform.localScale = scale;
                if (rotation.eulerAngles.Equals(Vector3.zero) == false)
                {
                    // 用两个开关来开关旋转，否则出问题
                    childMain.startRotation3D = true;
                    Vector3 angle = rotation.eulerAngles;
                    childMain.startRotationX = angle.x * Mathf.Deg2Rad;
                    childMain.startRotationY = angle.y * Mathf.Deg2Rad;
                    childMain.startRotationZ = angle.z * Mathf.Deg2Rad;
                }
            }
        }

        _particleSystem.time = 0;

        _particleSystem.Play(true);

        return _particleSystem;
    }
    /// <summary>
    /// Scales every particle system under gameObj by multiplying its start size, start speed, start
    /// rotation and local scale. For example, with scale 2 a start size of 0.5 becomes 1.
    /// </summary>
    public static void ScaleParticleSystem(GameObject gameObj, float scale)
    {
        bool has_ps = false;
        ParticleSystem[] ps_arr = gameObj.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0, cnt = ps_arr.Length; i < cnt; ++i)
        {
            var ps = ps_arr[i];
            if (ps == null) continue;
            has_ps = true;
            ps.startSize *= scale;
            ps.startSpeed *= scale;
            ps.startRotation *= scale;
            ps.transform.localScale *= scale;
        }
        // If any system was found, the root's localScale is set to the scale on every axis rather
        // than multiplied by it.
        if (has_ps)
            gameObj.transform.localScale = new Vector3(scale, scale, scale);
    }

    /// <summary>
    /// Puts the cached instance under effectTarget at its local origin with identity rotation and a
    /// uniform scale of particleZoom. A newly created instance is not parented to the shared
    /// "Effects" object, and playOnAwake is left as the prefab sets it.
    /// </summary>
    public ParticleSystem AttachParticle(EffectID effectId, Transform effectTarget, bool loop = false, float particleZoom = 1, bool needReplace = false, bool autoPlay = true)
    {
        if (allEffects.ContainsKey(effectId) == true
            && allEffects[effectId] == null)
        {
            allEffects.Remove(effectId);
        }

        if (allEffects.ContainsKey(effectId) == false)
        {
            GameObject loadEffectObj = ResourceManager.Instance.Load<GameObject>(Path.Combine(effectDir, effectId.ToString()));
            GameObject particleObject = GameObject.Instantiate(loadEffectObj) as GameObject;
            particleObject.name = effectId.ToString();
            particleObject.transform.localScale = Vector3.one * particleZoom;

            ParticleSystem particle = particleObject.GetComponent<ParticleSystem>();
            ParticleSystem.MainModule main = particle.main;

            allEffects.Add(effectId, particle);
        }

        if(needReplace == true)
        {
            // Deactivates each child of the target that FindChildRecursive finds under the name of
            // EffectID values 1 to 51. If the requested effect was already attached to this target
            // it is hidden here too, but it is switched back on just below.
            for(int i=1;i<52;i++)
            {
                string id = ((EffectID)i).ToString();
                Transform tag = effectTarget.FindChildRecursive(id, false);
                if (tag != null)
                    tag.gameObject.SetActive(false);
            }
        }

        ParticleSystem _particleSystem = allEffects[effectId];
        _particleSystem.gameObject.SetActive(true);
        _particleSystem.transform.SetParent(effectTarget.transform);
        _particleSystem.transform.localPosition = Vector3.zero;
        _particleSystem.transform.localRotation = Quaternion.identity;
        _particleSystem.transform.localScale = Vector3.one * particleZoom;
        ParticleSystem.MainModule main1 = _particleSystem.main;
        main1.loop = true;
        // Without includeInactive, only active systems get the loop flag. The root was activated
        // above, so it is among them.
        var childParticles = _particleSystem.GetComponentsInChildren<ParticleSystem>();
        if (childParticles != null && childParticles.Length > 0)
        {
            foreach (var childParticle in childParticles)
            {
                var childMain = childParticle.main;
                childMain.loop = loop;
            }
        }

        _particleSystem.time = 0;
        // When autoPlay is false the effect is positioned and rewound but not started, and the
        // caller has to call Play itself.
        if (autoPlay) _particleSystem.Play(true);

        return _particleSystem;
    }
    /// <summary>
    /// Unknown ids are ignored and a destroyed entry is removed. Otherwise the effect and its
    /// children are stopped and the object is hidden, but it stays cached so the next play of that
    /// id reuses it.
    /// </summary>
    public void Stop(EffectID effectId)
    {
        if (allEffects.ContainsKey(effectId))
        {

            ParticleSystem _particleSystem = allEffects[effectId] as ParticleSystem;

            if (_particleSystem == null)
            {
                allEffects.Remove(effectId);
                return;
            }
            _particleSystem.Stop(true);
            _particleSystem.gameObject.SetActive(false);
        }


    }

}
