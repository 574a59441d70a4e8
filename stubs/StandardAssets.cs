// Stand-in for Unity's standard first-person assets that the title menu switches on: behaviours
// with their names and nothing more. Not Unity's code.
using UnityEngine;

public class CharacterMotor : MonoBehaviour { }

public class MouseLook : MonoBehaviour { }
