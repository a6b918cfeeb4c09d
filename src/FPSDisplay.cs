/*
 * An empty MonoBehaviour, so attaching it adds no behaviour.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{   
}
