/*
 * Clones this object into a hidden physics copy that keeps the joints, rigidbodies and colliders,
 * which are stripped from the original. Clone bones with a Rigidbody are matched by boneName to
 * the original's bones. Each physics step drives the clone's root rigidbody to the original's pose
 * and copies the clone bones' local position and rotation onto the animated bones.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkeletonUtilityKinematicShadow : MonoBehaviour {
	public Transform parent;
	Dictionary<Transform, Transform> shadowTable;
	GameObject shadowRoot;
	public bool hideShadow = true;

	void Start () {
		shadowRoot = (GameObject)Instantiate(gameObject);
		if (hideShadow) shadowRoot.hideFlags = HideFlags.HideInHierarchy;
		if(parent == null)
			shadowRoot.transform.parent = transform.root;
		else
			shadowRoot.transform.parent = parent;

		shadowTable = new Dictionary<Transform, Transform>();
		// Removes the clone's copy of this script so the clone does not repeat this setup.
		Destroy(shadowRoot.GetComponent<SkeletonUtilityKinematicShadow>());

		shadowRoot.transform.position = transform.position;
		shadowRoot.transform.rotation = transform.rotation;
		// The world distance to local point (1,0,0) is this transform's world x-scale; the clone's
		// scale is reset to one and its joint anchors are scaled instead, so a scale of 2 doubles
		// each connectedAnchor.
		Vector3 shadowRight = transform.TransformPoint(Vector3.right);
		float shadowRightDist = Vector3.Distance(transform.position, shadowRight);
		shadowRoot.transform.localScale = Vector3.one;
		Joint[] allJoints = shadowRoot.GetComponentsInChildren<Joint>();
		foreach (Joint j in allJoints) {
			j.connectedAnchor *= shadowRightDist;
		}

		Joint[] allShadowJoints = GetComponentsInChildren<Joint>();
		foreach (Joint j in allShadowJoints)
			Destroy(j);
		Rigidbody[] allRigidbodies = GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody r in allRigidbodies)
			Destroy(r);
		Collider[] allColliders = GetComponentsInChildren<Collider>();
		foreach (Collider c in allColliders)
			Destroy(c);

		SkeletonUtilityBone[] allShadowUtilityBones = shadowRoot.GetComponentsInChildren<SkeletonUtilityBone>();
		SkeletonUtilityBone[] allUtilityBones = GetComponentsInChildren<SkeletonUtilityBone>();

		foreach (SkeletonUtilityBone b in allUtilityBones) {
			if (b.gameObject == gameObject) continue;
			foreach (SkeletonUtilityBone ub in allShadowUtilityBones) {
				// Only physics-driven clone bones enter the table, and the first name match wins.
				if (ub.GetComponent<Rigidbody>() == null) continue;
				if (ub.boneName == b.boneName) {					
					shadowTable.Add(ub.transform, b.transform); //the "dictionary": [the ragdolled bone, the animated bone]. Later used to...
					break;
				}
			}
		}

		foreach (SkeletonUtilityBone b in allShadowUtilityBones) {
			Destroy(b);
		}
	}

	void FixedUpdate () {
		shadowRoot.GetComponent<Rigidbody>().MovePosition(transform.position);//make the ragdoll follow the "skeleton" with a joint
		shadowRoot.GetComponent<Rigidbody>().MoveRotation(transform.rotation);
		foreach (KeyValuePair<Transform, Transform> pair in shadowTable) {	//...pull the animated bone around.
			pair.Value.localPosition = pair.Key.localPosition;
			pair.Value.localRotation = pair.Key.localRotation;
		}
	}
}
