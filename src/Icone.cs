/*
 * Holds the icon sprites that Fazenda picks by index 0 to 2.
 */
using UnityEngine;

public class Icone : MonoBehaviour
{
    [SerializeField] public Sprite[] estadosIcone;
}
