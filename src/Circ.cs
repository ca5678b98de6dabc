/*
 * Keeps a fixed-size ring of Vector3 values in which each Add overwrites the slot at the head and
 * moves the head forward. Init must run before any other member, because it creates the array and
 * fills every slot with one starting value. GetSum adds up every slot in any order, and dividing
 * it by Length() gives their mean.
 */
using UnityEngine;

public class Circ
{
    Vector3[] m_Buffer;
    int m_Head;

    public Circ()
    {

    }

    public void Init(int size, Vector3 initValue)
    {
        m_Buffer = new Vector3[size];
        m_Head = 0;

        // After size Adds the head wraps back to 0, so every slot holds initValue.
        for (int i = 0; i < m_Buffer.Length; i++)
            Add(initValue);
    }

    public void Add(Vector3 value)
    {
        m_Buffer[m_Head] = value;
        // The head advances and then wraps; with length 4, a head of 3 becomes 4 % 4 = 0.
        m_Head = ++m_Head % m_Buffer.Length;
    }

    public Vector3 Get()
    {
        // Reads the slot one past the next write position; with length 4 and head 0, this is index
        // 1.
        return m_Buffer[(m_Head + 1) % (m_Buffer.Length)];
    }

    public Vector3 GetSum()
    {
        Vector3 value = Vector3.zero;
        for (int i = 0; i < m_Buffer.Length; i++)
            value += m_Buffer[i];

        return value;
    }

    public float Length()
    {
        return m_Buffer.Length;
    }
}
