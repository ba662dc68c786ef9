/*
 * An empty MonoBehaviour that LoadMenuScene adds to weaponUpgradePanel with no fields set.
 */
using UnityEngine;

public class WeaponUpgradeManager : MonoBehaviour 
{
}
