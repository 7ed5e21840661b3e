/*
 * Empty component; the login scene attaches it to an inactive object.
 */
using UnityEngine;

public class InactivityManager : MonoBehaviour
{
}
