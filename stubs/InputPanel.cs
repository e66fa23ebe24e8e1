// Заглушка: программная клавиатура карманного компьютера (Microsoft.WindowsCE.Forms.InputPanel).
// На настольной машине клавиатуры на экране нет: панель хранит свое состояние и размеры
// и сообщает об изменении Enabled, как устройство.
using System;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        private bool m_bEnabled = false;
        private Rectangle m_rcBounds = new Rectangle(0, 188, 240, 80);

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled == value)
                {
                    return;
                }
                m_bEnabled = value;
                if (EnabledChanged != null)
                {
                    EnabledChanged(this, EventArgs.Empty);
                }
            }
        }

        public Rectangle Bounds
        {
            get { return m_rcBounds; }
        }
    }
}
