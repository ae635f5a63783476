using UnityEngine;
public static class AITool
{
}
