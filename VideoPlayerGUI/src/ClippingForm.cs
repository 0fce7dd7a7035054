using System;
using System.Windows.Forms;
using System.Drawing;

namespace VideoPlayerGUI
{
    /// <summary>
    /// Floating video window: no minimize button, no taskbar entry, manual placement, and a
    /// tool-window frame whose double-click maximize can be replaced by a toggle between the
    /// current size and MaximumSize.
    /// </summary>
    public class ClippingForm : Form
    {
        #region WndProc_Messages
        // constantes para controlar os eventos da janela
        const int WM_EXITSIZEMOVE = 0x232;
        /// <summary>
        /// Non-client left double-click, sent when the title bar is double-clicked; intercepted
        /// below so it never reaches the default maximize handling while BlockMaxSize is on.
        /// </summary>
        const int WM_NCLBUTTONDBLCLK = 0xA3;
        #endregion

        #region Constant
        /// <summary>
        /// Pixels of the window kept on screen when it is pulled back from the left or right edge.
        /// </summary>
        private const int HORIZONTAL_BORDER = 20; 
        #endregion

        #region Declarations
        // controla a anulação do botão de maximize
        private bool m_BlockMaxSize,
            // guarda o estado do maxsize (ativo / inativo)
            m_MaxSizeChanged;

        // quando um evento maxsize foi bloqueado, preserva o tamanho da janela
        private Size m_LastSize;

        // menu de contexto associado à janela
        private VideoSettingsMenu m_VideoSettingsMenu;
        #endregion

        #region Events
        // definição do evento OnSizeChanged
        public delegate void delegateOnSizeChanged();
        public event delegateOnSizeChanged OnSizeChanged;

        // definições de eventos provocados pelo menu de contexto
        public delegate void delegateOnAutoScale( bool enable );
        public event delegateOnAutoScale OnAutoScale;

        public delegate void delegateOnZoom( int size );
        public event delegateOnZoom OnZoom;
        #endregion

        #region Public_Properties
        /// <summary>
        /// Turning the block on first leaves the maximized state, so the manual toggle always
        /// starts from a normal window; it also hides the maximize button and turns off
        /// auto-scaling in the menu, and turning it off reverses both.
        /// </summary>
        public bool BlockMaxSize
        {
            get
            {
                return m_BlockMaxSize;
            }
            set
            {
                // caso a opção seja habilitada quando a janela estiver maximizada
                // restaura o estado normal
                if (value && this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                m_VideoSettingsMenu.AutoScale = !value;
                m_BlockMaxSize = value;
                this.MaximizeBox = !value;
            }
        }
        public int VideoZoom
        {
            set
            {
                m_VideoSettingsMenu.VideoZoom = value;
            }
        }
        #endregion

        #region Public_Methods
        public ClippingForm()
        {
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.BackColor = Color.Black;
            this.StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new Size(256, 256);

            this.SizeChanged += new EventHandler(ClippingForm_SizeChanged);

            // Instancia o menu de contexto
            m_VideoSettingsMenu = new VideoSettingsMenu();

            // Associa o menu de contexto a janela do formulário
            this.ContextMenu = m_VideoSettingsMenu.ContextMenu;

            // Captura os eventos que podem ser provocados pelo menu de contexto
            m_VideoSettingsMenu.OnAutoScale += new VideoSettingsMenu.delegateOnAutoScale(MenuOnAutoScale);
            m_VideoSettingsMenu.OnZoom += new VideoSettingsMenu.delegateOnZoom(MenuOnZoom);

            // assume que não maximizou a janela             
            m_MaxSizeChanged = false;
        }
        #endregion

        #region Private_Methods
        private void MenuOnAutoScale(bool enable)
        {
            // se o manipulador de evento estiver ativo
            if ( OnAutoScale != null )
                OnAutoScale( enable );
        }

        private void MenuOnZoom( int size )
        {
            // se o manipulador de evento estiver ativo
            if ( OnZoom != null )
                OnZoom( size );
        }

        /// <summary>
        /// Any resize, including a user drag after a toggled maximize, clears the flag, so the next
        /// double-click saves the new size instead of restoring an old one. The toggle in WndProc
        /// sets the flag after its own Size change, so its resize does not undo it.
        /// </summary>
        private void ClippingForm_SizeChanged(object o, EventArgs e)
        {
            // assume que o max size não foi efetivado
            // caso seja, o winproc inverterá esta flag para 'true'
            m_MaxSizeChanged = false;

            // se o manipulador de evento estiver ativo
            if (OnSizeChanged != null)
                OnSizeChanged();
        }
        #endregion

        #region WndProc_Control

        /// <summary>
        /// Controla funcionalidades específicas do windows pela sobrecarga
        /// do WndProc
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Stays false for every message except a handled title-bar double-click, so everything
            // else still reaches the base handler.
            bool skip_base = false;

            switch (m.Msg)
            {
                case WM_EXITSIZEMOVE:
                    // ao terminar de mover ou redimensionar a janela, verifica se a janela não está fora da área visível do
                    // windows. Caso positivo, corrige a posição.
                    VerifyWindowPos();
                    break;

                // intercepta o evento de duplo clique na barra de título do formulário
                case WM_NCLBUTTONDBLCLK:
                    // a opção de maximizar automático está desabilitada?
                    if (m_BlockMaxSize)
                    {
                        // se o evento ainda não foi respondido
                        if (!m_MaxSizeChanged)
                        {
                            // guarda o tamanho da janela
                            m_LastSize = this.Size;
                            // maximiza a janela
                            this.Size = this.MaximumSize;
                            // assinala a mudança de estado(normal / maximize)
                            m_MaxSizeChanged = true;
                        }
                        else
                        {
                            // restaura o tamanho anterior ao maximize (estado normal)
                            this.Size = m_LastSize;
                            // assinala a mudança de estado (maximizado / normal)
                            m_MaxSizeChanged = false;
                        }

                        // Swallowing the message keeps Windows from also maximizing the window on
                        // top of the manual resize.
                        skip_base = true;
                    }
                    break;
            }
            // se não foi interceptado
            if (!skip_base)
                // repassa para as classes bases tratarem a mensagem
                base.WndProc(ref m);
        }
        #endregion

        /// <summary>
        /// Called when a move or resize ends; pulls a window that is fully off the working area
        /// back so a strip or the title bar can be grabbed again. Only the primary working area is
        /// checked.
        /// </summary>
        public void VerifyWindowPos()
        {
            // Tool windows have a shorter caption, so the top and bottom limits depend on the
            // border style.
            int caption_height = SystemInformation.CaptionHeight;

            // recalcula a altura da barra de título, caso seja uma janela estilo "tool window"
            if (this.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                caption_height = SystemInformation.ToolWindowCaptionHeight;

            // a janela está totalmente fora da área visível da esquerda da tela?
            if (this.Left + this.Width <= SystemInformation.WorkingArea.Left)
                // reposiciona a janela um pouco dentro da área visível
                this.Left = SystemInformation.WorkingArea.Left - this.Width + ClippingForm.HORIZONTAL_BORDER;

            // a janela está totalmente fora da área visível da direita da tela?
            if (this.Left >= SystemInformation.WorkingArea.Left + SystemInformation.WorkingArea.Width)
                // reposiciona a janela um pouco dentro da área visível
                this.Left = SystemInformation.WorkingArea.Left +
                    SystemInformation.WorkingArea.Width - ClippingForm.HORIZONTAL_BORDER;

            // a barra de título está fora da área visível acima?
            if (this.Top <= SystemInformation.WorkingArea.Top - caption_height)
                // reposiciona a janela para que a barra de título apareça
                this.Top = SystemInformation.WorkingArea.Top;

            // se a janela está fora da área visível embaixo?
            if (this.Top >= SystemInformation.WorkingArea.Top +
                SystemInformation.WorkingArea.Height - 
                SystemInformation.FrameBorderSize.Width )
                // reposiciona a janela para que a barra de título apareça
                this.Top = SystemInformation.WorkingArea.Top +
                    SystemInformation.WorkingArea.Height - caption_height ;

        }
    }  // class ClippingForm
}
