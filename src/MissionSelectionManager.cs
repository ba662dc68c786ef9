/*
 * An empty MonoBehaviour that LoadMenuScene adds to missionSelectionPanel with no fields set.
 */
using UnityEngine;

public class MissionSelectionManager : MonoBehaviour 
{
}
