/*
 * Declares a class with no state whose only member is an empty constructor.
 */
using UnityEngine;

class  FacebookAgent
{
    public FacebookAgent()
    {
    }
}
