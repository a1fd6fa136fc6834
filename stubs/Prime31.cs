// Stands in for the Prime31 plug-in's GUI base class.
using UnityEngine;

namespace Prime31
{
    public class MonoBehaviourGUI : MonoBehaviour { }
}
