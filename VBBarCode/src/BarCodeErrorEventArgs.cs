/*
 * Wraps an ErrorNo value in EventArgs for an event handler; the value is set once in the
 * constructor and can only be read afterward.
 */
using System;

namespace JalvoRia.VBBarCode
{
    /// <summary>
    /// バーコードエラーイベントクラス
    /// </summary>
    public class BarCodeErrorEventArgs : EventArgs
    {
        private readonly  ErrorNo errorNo;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarCodeErrorEventArgs(ErrorNo errorNo)
            : base()
        {
            this.errorNo = errorNo;
        }
        /// <summary>
        /// エラー番号
        /// </summary>
        public ErrorNo ErrorNo
        {
            get { return this.errorNo; }

        }
    }
}
