/*
 * Keeps a bounded history of up to m_nMaxSize snapshots and steps back and forth through it.
 * m_nUndoIdx is -1 when no undo is in progress; otherwise it holds the index of the snapshot last
 * returned. SaveUndoData removes entries from that index onward before appending, so saving after
 * an undo discards the redo path.
 */
using System;
using System.Collections;

using System.Windows.Forms;
using Teltavik.Slp.SlpClientTools;


namespace Teltavik.Slp.SlpClientTools
{
  public class UndoBuffer
  {
    public int m_nMaxSize = 20;
    public ArrayList m_aBufferList = new ArrayList();
    public int m_nUndoIdx = -1;

    public bool CanUndo
    {
      get
      {
        if (m_aBufferList.Count <= 0)
          return false;

        if (m_nUndoIdx == 0)
          return false;

        return true;
      }
    }

    public bool CanRedo
    {
      get
      {
        if (m_nUndoIdx < 0)
          return false;

        // Redo is possible only while an undo is in progress and the index is below the last
        // entry.
        if (m_nUndoIdx >= (m_aBufferList.Count - 1))
          return false;

        return true;
      }
    }


    public bool InProgress
    {
      get
      {
        return (m_nUndoIdx >= 0);
      }
    }

    public void Clear()
    {
      m_aBufferList.Clear();
      m_nUndoIdx = -1;
    }

    public void SaveUndoData(Object UndoData)
    {
      if (m_nUndoIdx >= 0) // in undo
      {
        for (int i = m_aBufferList.Count - 1; i >= m_nUndoIdx; i--)
        {
          m_aBufferList.RemoveAt(i);
        }
      }

      // Once m_nMaxSize entries are held, the oldest is dropped to make room.
      if (m_aBufferList.Count >= m_nMaxSize)
      {
        m_aBufferList.RemoveAt(0);
      }

      m_aBufferList.Add(UndoData);
      m_nUndoIdx = -1;
    }

    public Object Undo()
    {
      if (m_aBufferList.Count < 2)
        return null;

      if (m_nUndoIdx == 0)
        return null;

      if (m_nUndoIdx < 0) // first time Undo
      {
        // The last entry is the current state, so the first undo returns the one before it; with 3
        // entries it returns index 1.
        m_nUndoIdx = m_aBufferList.Count - 2;
      }
      else
      {
        m_nUndoIdx--;
      }

      return m_aBufferList[m_nUndoIdx];
    }

    public Object Redo()
    {
      if (m_aBufferList.Count == 0)
        return null;

      if (m_nUndoIdx < 0)
        return null;

      if (m_nUndoIdx >= (m_aBufferList.Count - 1))
        return null;

      if (m_nUndoIdx < (m_aBufferList.Count - 1))
        m_nUndoIdx++;

      return m_aBufferList[m_nUndoIdx];
    }


  }
}
