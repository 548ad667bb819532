/*
 * Copies the line number and cursor index of an SlpDescText source; m_aLines starts as an empty
 * list and is not filled from the source here.
 */
using System.Windows.Forms;
using System.Collections;


namespace Teltavik.Slp.SlpClientTools
{
	public class SlpDescTextBuffer
	{
		public ArrayList m_aLines = new ArrayList();		/* text */
		public int m_nCurrentLine;									/* Last line num */
		public int m_nCursorIdx;										/* char number */
		/*---------------------------------------------------------------------------*/
		/* constructor <SlpDescTextBuffer>															 */
		/*---------------------------------------------------------------------------*/
		public SlpDescTextBuffer(SlpDescText src)
		{
			// Only these two position values are taken from src, so a null src throws here.
			m_nCurrentLine = src.m_nCurrentLine;
			m_nCursorIdx = src.m_nCursorIdx;
		}
	}
}
