/*
 * Replaces built-in gravity with a scaled one. OnEnable turns off useGravity, and each FixedUpdate
 * adds globalGravity × gravityScale as mass-independent acceleration; a scale of 2 gives -19.62 on
 * y.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Gravity_scale : MonoBehaviour {
    public float gravityScale = 1.0f;      // 可調整的重力係數
    public static float globalGravity = -9.81f;
    Rigidbody m_rb;
    void OnEnable()
    {
        m_rb = GetComponent<Rigidbody>();
        m_rb.useGravity = false;
    }

    void FixedUpdate()
    {
        Vector3 gravity = globalGravity * gravityScale * Vector3.up;
        m_rb.AddForce(gravity, ForceMode.Acceleration);
    }
}
