/*
 * An MScene subclass that declares no members of its own.
 */
using UnityEngine;

public class MPopup : MScene {
}
