/*
 * Exercises the controllers that sit between program state and WinForms controls. A generic
 * controller reports each change to the handler bound with its control, and a button controller
 * lets its capability decide whether a push goes through.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Controllers;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    public class ControllerTests
    {
        [Fact]
        public void ChangesReachTheBoundControlsHandlerWithWhatChanged()
        {
            var controller = new Controller<string>();
            var textBox = new TextBox();
            var told = new List<ChangedEventArgs>();
            // Each notification carries the bound control and the controller, which the All checks
            // below rely on.
            controller.AddControl(textBox, (sender, e) => told.Add(e));

            // Setting the same value twice still notifies twice, so a handler cannot assume
            // something really changed. Disabling reports ValueChanged false and focusing reports
            // Focused true, giving four calls in all.
            controller.Value = "Scanner 1";
            controller.Value = "Scanner 1";
            controller.Enabled = false;
            controller.Focus();

            Assert.Equal(4, told.Count);
            Assert.All(told, e => Assert.Same(textBox, e.Control));
            Assert.All(told, e => Assert.Same(controller, e.Controller));
            Assert.True(told[0].Changes.ValueChanged);
            Assert.True(told[1].Changes.ValueChanged);
            Assert.False(told[2].Changes.ValueChanged);
            Assert.True(told[3].Changes.Focused);
        }

        [Fact]
        public void DisabledButtonRefusesThePushAndItsControlFollows()
        {
            var button = new ButtonController();
            var control = new Button();
            int pushes = 0;
            button.Pushed += (sender, e) => pushes++;
            button.AddControl(control);

            button.Push();
            // Clearing Capable turns Enabled off and carries that to the bound button. The second
            // Push then raises no Pushed event, leaving the count at one.
            button.Capable = false;
            button.Push();

            Assert.Equal(1, pushes);
            Assert.False(button.Enabled);
            Assert.False(control.Enabled);
        }
    }
}
