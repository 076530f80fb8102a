/*
 * Holds two Inspector-assigned GameObject references and has no behaviour of its own.
 */
using UnityEngine;

public class HP_Controller : MonoBehaviour
{
    public GameObject player1_hp;
    public GameObject player2_hp;

}
