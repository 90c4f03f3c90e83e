/*
 * Makes TButton a Button subclass with no members of its own.
 */
using UnityEngine.UI;

public class TButton : Button
{
}
