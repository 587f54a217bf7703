// Stand-in for 2D Toolkit's tk2dButton: a plain behaviour, whose enabled flag the scripts switch.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
}
