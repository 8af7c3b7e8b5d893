using System.Windows.Forms;

namespace InstantNoelShack
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            // InitializeComponent creates components, so the Add below must come after it.
            InitializeComponent();
            // Sous Mono, new NotifyIcon(this.components) ne l'ajoute pas au conteneur : sans cela elle n'est jamais libérée
            components.Add(notification);
        }
    }
}
