/*
 * Keeps a stack of active screens and routes the Escape key, which Unity also reports for the
 * Android back button, to the top screen. It quits the application when the stack is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScreenStack : MonoBehaviour 
{

	public static ScreenStack Instance {get; private set;}

    Stack<ScreenStackItem>  m_stack;

    public ScreenStack()
    {
        Instance = this;
        m_stack = new Stack<ScreenStackItem>();
    }

    public void PushScreenItem(ScreenStackItem _item)
    {
        m_stack.Push(_item);
    }

    public void PopScreenItem(ScreenStackItem _item)
    {
        // Pops only when the item is on top; removing any other item leaves the stack unchanged.
        if (_item == m_stack.Peek())
            m_stack.Pop();
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (m_stack.Count > 0)
            {
                ScreenStackItem top = m_stack.Peek(); 
                top.OnBackButtonPressed();
            }
            else
            {
                Application.Quit();
            }

        }
	}
}
