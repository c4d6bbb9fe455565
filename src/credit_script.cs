/*
 * Scrolls the localized credits up the screen, then leaves the credits. Awake puts a blank line
 * after each CREDITS section, and Start places the text below the screen's bottom edge. Update
 * moves it 0.01 units up per frame until y passes 20, then triggers the back button and stops
 * itself.
 */
using UnityEngine;

public class credit_script : MonoBehaviour
{
    const string SECTION_SEPARATOR = "\n\n";
    TextMesh     m_text_mesh_script;

    void Awake()
    {
        m_text_mesh_script = gameObject.GetComponent<TextMesh>();
        m_text_mesh_script.text = string.Empty;
        foreach(string section in game_manager.locale.CREDITS)
        {
            m_text_mesh_script.text += section + SECTION_SEPARATOR;
        }
    }

    // Use this for initialization
    void Start()
    {
        transform.position = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, -0.5f, 1));
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(0, 0.01f, 0);

        if (transform.position.y > 20)
        {
            GameObject.FindObjectOfType<button_back>().handle_press_event();
            enabled = false;
        }
    }
}
