using System.Windows.Forms;
using PuntoVenta.Controles;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>038: the skinned controls, placed on a form as the screens do (under Xvfb).</summary>
    public class ControlesTests
    {
        [Fact]
        public void ControlesEnUnFormulario_EscalanSuImagenYMarcanElRadio()
        {
            using (var form = new Form())
            {
                var boton = new ctrButton { Width = 40, Height = 20 };
                var buscar = new ctrButtonBus { Width = 24, Height = 24 };
                var radio1 = new ctrRadioButton { Text = "Uno" };
                var radio2 = new ctrRadioButton { Text = "Dos", Top = 30 };
                form.Controls.AddRange(new Control[] { boton, buscar, radio1, radio2 });
                form.Show();
                Application.DoEvents();

                // The button's picture follows its size; the search button leaves a one-pixel margin.
                Assert.Equal(40, boton.Image.Width);
                Assert.Equal(20, boton.Image.Height);
                boton.Width = 60;
                Assert.Equal(60, boton.Image.Width);
                Assert.Equal(22, buscar.Image.Width);

                // A click on the radio's own picture checks it and unchecks its sibling.
                radio2.Checked = true;
                var picture = radio1.Controls[0];
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(picture, new object[] { System.EventArgs.Empty });
                Assert.True(radio1.Checked);
                Assert.False(radio2.Checked);

                form.Close();
            }
        }
    }
}
