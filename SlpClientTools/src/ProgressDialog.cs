/*
 * Shows a progress-bar form on its own background STA thread, so the calling thread can keep
 * working and push updates to it. Show starts that thread and blocks on a ManualResetEvent until
 * the form is first activated. Run then builds the form from the stored settings and sits in
 * ShowDialog's modal loop. Each property setter stores its value in a volatile field and, once the
 * form exists, marshals a Set* method onto the form's thread with Invoke. The Cancel button and
 * the title-bar close only raise the Canceled flag for the caller to poll. Only Close, which sets
 * m_bClosing first, actually closes the form, and Dispose joins the thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// ProgressDialog が表示するフォーム
	/// </summary>
	public class ProgressForm : System.Windows.Forms.Form 
	{
		/// <summary>
		/// フォームコントロールを配置するためのコンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Internal so ProgressDialog can wire the click handler and set the bar's range and value
		/// directly.
		/// </summary>
		internal System.Windows.Forms.Button buttonCancel;
		internal System.Windows.Forms.ProgressBar progressBar1;
		
		public ProgressForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, so the contained components are
			// released only then.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(144, 66);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(71, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "&Cancel";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(10, 22);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(338, 23);
			this.progressBar1.TabIndex = 3;
			// 
			// ProgressForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(377, 132);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ProgressShow";
			this.ResumeLayout(false);

		}
		

	}

	/// <summary>
	/// プログレス バーを持つモーダルダイアログの表示
	/// シンプルな使い方
	/// using ( ProgressDialog dlg = new ProgressDialog() ) {
	///    dlg.Minimum = 0;
	///    dlg.Maximum = 100;
	///    dlg.Value = 0;
	///    dlg.Show();
	///							
	///    for ( int i = 0; i < 100; ++i ) {
	///       if ( dlg.Canceled ) {
	///          break;
	///       }
	///       dlg.Value = i;
	///       Thread.Sleep(...);
	///    }
	///
	///    dlg.Close();
	/// }
	/// </summary>
	public class ProgressDialog : IDisposable 
	{
		/// <summary>
		/// キャンセルＦlag
		/// </summary>
		private volatile bool m_bCanceled;
		/// <summary>
		/// 表示フォーム
		/// </summary>
		private volatile ProgressForm m_ProgressForm;

		/// <summary>
		/// スレッド同期
		/// </summary>
		private System.Threading.ManualResetEvent startEvent;
		/// <summary>
		/// 表示済みフラグ
		/// </summary>
		private bool m_bShowed;
		/// <summary>
		/// Set by Close before closing the form; progressForm_Closing reads it to tell a program
		/// close from a user close.
		/// </summary>
		private volatile bool m_bClosing;
		/// <summary>
		/// Null when Show() is called with no owner; otherwise used for centering and reactivated
		/// after the dialog ends.
		/// </summary>
		private System.Windows.Forms.Form m_OwnerForm;
		private System.Threading.Thread thread;

		/// <summary>
		/// フォームに表示するタイトル
		/// </summary>
		private volatile string m_sTitle = "ProgressForm";
		/// <summary>
		/// プログレスバー設定値
		/// </summary>
		private volatile int m_nMinimum;
		/// <summary>
		/// Stored defaults of 0..100 and 0, copied onto the bar in Run; they can be set before
		/// Show.
		/// </summary>
		private volatile int m_nMaximum = 100;
		private volatile int m_nValue;

		/// <summary>
		/// フォームに表示するタイトル文字列をセットする。
		/// </summary>
		public string Title
		{
			get
			{
				return m_sTitle;
			}
			set
			{
				m_sTitle = value;
				if ( m_ProgressForm != null ) {
					// Invoke waits until the form's thread has applied the title; before Show, the
					// value is only stored and Run applies it.
					m_ProgressForm.Invoke( new MethodInvoker( SetTitle ));
				}
			}
		}
		/// <summary>
		/// プログレスバーの最小値(初期値 0)。
		/// </summary>
		public int Minimum
		{
			get
			{
				return m_nMinimum;
			}
			set
			{
				m_nMinimum = value;
				if ( m_ProgressForm != null ) {
					m_ProgressForm.Invoke( new MethodInvoker( SetProgressMinimum ));
				}
			}
		}
		/// <summary>
		///  プログレスバーの最大値(初期値 100)。
		/// </summary>
		public int Maximum
		{
			get
			{
				return m_nMaximum;
			}
			set
			{
				m_nMaximum = value;
				if ( m_ProgressForm != null ) {
					m_ProgressForm.Invoke( new MethodInvoker( SetProgressMaximun ));
				}
			}
		}
		/// <summary>
		/// プログレスバーの現在値(初期値 0)。
		/// </summary>
		public int Value
		{
			get
			{
				return m_nValue;
			}
			set
			{
				m_nValue = value;
				if ( m_ProgressForm != null ) {
					// The bar's Value must lie within Minimum..Maximum, so with Maximum 100,
					// setting 150 raises an exception on the form's thread, and Invoke passes it
					// back to this caller.
					m_ProgressForm.Invoke( new MethodInvoker( SetProgressValue ));
				}
			}
		}
		/// <summary>
		/// ユーザが [Cancel] を押下したか、  Form の「×」ボタンで閉じられたか。
		/// </summary>
		public bool Canceled
		{
			get
			{
				return m_bCanceled;
			}
		}
		/// <summary>
		/// ProgressDialog を表示。
		/// ダイアログが表示し終わるまでは制御を返さない。
		/// </summary>
		/// <param name="owner"></param>
		public void Show( System.Windows.Forms.Form owner   )
		{
			// A ProgressDialog can be shown only once; a second Show throws.
			if ( m_bShowed ) {
				throw new Exception( @"The dialog is displayed once." );
			}
			m_bShowed = true;

			m_bCanceled = false;
			// Starts unsignaled; progressForm_Activated signals it so the WaitOne below can
			// return.
			startEvent = new System.Threading.ManualResetEvent( false );
			m_OwnerForm = owner;
			thread = new System.Threading.Thread(
				new System.Threading.ThreadStart( Run ) );

			// A background thread does not keep the process alive, and Windows Forms needs an STA
			// thread.
			thread.IsBackground = true;
			thread.SetApartmentState( ApartmentState.STA );
			thread.Start();
			startEvent.WaitOne();
		}
		/// <summary>
		/// ProgressDialog を表示。
		/// ダイアログが表示し終わるまでは制御を返さない。
		/// </summary>
		public void Show(   )
		{
			// With no owner, the form's own CenterScreen start position applies.
			this.Show( null );
		}

		/// <summary>
		/// フォーム表示
		/// </summary>
		private void Run()
		{
			//フォームを生成
			using ( ProgressForm wk = m_ProgressForm = new ProgressForm() ) {
				
				//初期プロパティ設定
				m_ProgressForm.Text = m_sTitle;
				// These handlers run on the dialog thread and touch only volatile flags and the
				// start event.
				m_ProgressForm.buttonCancel.Click +=new EventHandler( buttonCancel_Click );
				m_ProgressForm.Closing +=new CancelEventHandler( progressForm_Closing );
				m_ProgressForm.Activated +=new EventHandler( progressForm_Activated );
				m_ProgressForm.progressBar1.Minimum = m_nMinimum;
				m_ProgressForm.progressBar1.Maximum = m_nMaximum;
				m_ProgressForm.progressBar1.Value = m_nValue;

				//親フォーム表示位置を設定
				if ( m_OwnerForm != null ) {
					// Centers over the owner, e.g. owner Left 100, Width 800 and form Width 400
					// give Left = 100 + 200 = 300.
					m_ProgressForm.Left = m_OwnerForm.Left + ( m_OwnerForm.Width - m_ProgressForm.Width ) / 2;
					m_ProgressForm.Top = m_OwnerForm.Top + ( m_OwnerForm.Height - m_ProgressForm.Height ) / 2;
				}

				// Blocks this thread until the form closes; the using block then disposes the
				// form.
				m_ProgressForm.ShowDialog(); 
			}

			if ( m_OwnerForm != null ) {
				// BeginInvoke does not wait, so this thread can finish even while the owner's
				// thread is blocked in Dispose's Join.
				m_OwnerForm.BeginInvoke( new MethodInvoker( m_OwnerForm.Activate ));
			}
		}

		/// <summary>
		/// フォームを閉じる。
		/// </summary>
		public void Close()
		{
			// Must be set before closing, or progressForm_Closing would cancel the close.
			m_bClosing = true;
			m_ProgressForm.Invoke( new MethodInvoker( m_ProgressForm.Close ));
		}

		/// <summary>
		/// プログレスバー、現在位置設定
		/// </summary>
		private void SetProgressValue(  )
		{
			// Guards against the form having already been disposed after the dialog ended.
			if ( m_ProgressForm == null || m_ProgressForm.IsDisposed ) {
				return;
			}

			m_ProgressForm.progressBar1.Value = m_nValue;
		}

		/// <summary>
		/// タイトルバーに表示する文字列設定
		/// </summary>
		private void SetTitle(  )
		{
			if ( m_ProgressForm == null || m_ProgressForm.IsDisposed ) {
				return;
			}

			m_ProgressForm.Text = m_sTitle;
		}

		/// <summary>
		/// プログレスバー、最大位置設定
		/// </summary>
		private void SetProgressMaximun(  )
		{
			if ( m_ProgressForm == null || m_ProgressForm.IsDisposed ) {
				return;
			}

			m_ProgressForm.progressBar1.Maximum = m_nMaximum;
		}

		/// <summary>
		/// プログレスバー、最小位置設定
		/// </summary>
		private void SetProgressMinimum(  )
		{
			if ( m_ProgressForm == null || m_ProgressForm.IsDisposed ) {
				return;
			}

			m_ProgressForm.progressBar1.Minimum = m_nMinimum;
		}

		// ------------------------------------------
		// ProgressForm イベント処理
		// ------------------------------------------

		/// <summary>
		/// [Cancel]ボタンクリック
		/// </summary>
		private void buttonCancel_Click( object sender ,EventArgs e )
		{
			// キャンセルフラグON
			m_bCanceled = true;
		}

		/// <summary>
		/// ユーザーが[X]で閉じたばあいの。処理。
		/// </summary>
		private void progressForm_Closing( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// A user close is refused and turned into a cancel request, so the caller still has to
			// call Close.
			if ( ! m_bClosing ) {
				e.Cancel = true;
				m_bCanceled = true;
			}
		}

		/// <summary>
		///  フォームが初めてアクティブになったとき、表示完了を通知する。
		/// </summary>
		private void progressForm_Activated( object sender, System.EventArgs e )
		{
			// Unsubscribing means only the first activation signals Show.
			m_ProgressForm.Activated -= new EventHandler( progressForm_Activated );
			startEvent.Set();
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#region Disposeパターン実装

		protected virtual void Dispose( bool disposing )
		{
			// The dialog thread disposes the form itself, so this waits for that thread to finish
			// first, closing the dialog if Close has not been called.
			if ( disposing && thread != null && thread.IsAlive ) {
				// Closes if needed, then joins so that Run's using block has finished with the
				// form.
				if ( ! m_bClosing ) {
					Close();
				}
				thread.Join();
			}
			if ( disposing && m_ProgressForm != null ) {
				m_ProgressForm.Dispose();
			}
			// Once this is null, the setters only store their values.
			m_ProgressForm = null;
		}

		#endregion Disposeパターン実装


	}
}
