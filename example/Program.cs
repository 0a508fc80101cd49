using System;
using System.Windows.Forms;

namespace FishFace40
{
  /// <summary>
  /// Opens the interface and shows its master module on a FishExtPanel.
  /// </summary>
  static class Program
  {
    [STAThread]
    static void Main()
    {
      FishFace ft = new FishFace();
      ft.OpenInterface(new InterfaceDevice("Interface", "USB", "0001", "1.0"));
      FishExtPanel panel = new FishExtPanel();
      panel.ShowAll = true;
      panel.AllowInteract = true;
      Form form = new Form();
      form.Text = "FishFace40";
      form.AutoSize = true;
      form.Controls.Add(panel);
      form.FormClosed += delegate { panel.Stop(); };
      panel.Start(ft);
      Application.Run(form);
    }
  }
}
