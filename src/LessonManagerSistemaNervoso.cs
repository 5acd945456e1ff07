/*
 * Inherits LessonManagerAnatomiaGeneral's step handling without adding or overriding anything.
 */
using UnityEngine;

public class LessonManagerSistemaNervoso : LessonManagerAnatomiaGeneral
{
}
