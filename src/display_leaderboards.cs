using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Only holds a list of buttons. Start and Update do nothing.
/// </summary>
public class display_leaderboards : MonoBehaviour
{
    public List<button>                     m_button_script_list = new List<button>();

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
