using UnityEngine;

public class SkillDragonBallNormal : MonoBehaviour
{
    public enum TypeMovement { Type1, Type2, Type3, Type5, Type6, Type7, Type8, Type9, Type10 }
    public TypeMovement controllerMovement;
    public int swap;
    public float size;
    public bool isStartType4, isStartType5, isStartType8, isStartType9;
}
