/*
 * Empty abstract MonoBehaviour base with only a protected parameterless constructor.
 */
using UnityEngine;

public abstract class AbstractAI : MonoBehaviour
{
	protected  AbstractAI ()
	{		
	}
}
