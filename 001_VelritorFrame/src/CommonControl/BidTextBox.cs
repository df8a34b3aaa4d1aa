/*
 * Text box that reverts text that stops being a number: after each key release it tries to parse
 * the text as a decimal and, on failure, puts back the text saved at the previous key release.
 * MiniValue, MaxValue and BasicUnit are string properties that the private getters parse into
 * nullable decimals.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Frame.CommonControl
{
	public class BidTextBox : TextBox
	{
		public static readonly DependencyProperty MiniValueProperty =
			DependencyProperty.Register("MiniValue", typeof(string), typeof(BidTextBox), new PropertyMetadata(null));
		public string MiniValue
		{
			get
			{
				return (string)GetValue(MiniValueProperty);
			}
			set
			{
				SetValue(MiniValueProperty, value);
			}
		}

		public static readonly DependencyProperty MaxValueProperty =
			DependencyProperty.Register("MaxValue", typeof(string), typeof(BidTextBox), new PropertyMetadata(null));

		public string MaxValue
		{
			get
			{
				return (string)GetValue(MaxValueProperty);
			}
			set
			{
				SetValue(MaxValueProperty, value);
			}
		}

		public static readonly DependencyProperty BasicUnitProperty =
			DependencyProperty.Register("BasicUnit", typeof(string), typeof(BidTextBox), new PropertyMetadata(null));

		public string BasicUnit
		{
			get
			{
				return (string)GetValue(BasicUnitProperty);
			}
			set
			{
				SetValue(BasicUnitProperty, value);
			}
		}
		/// <summary>
		/// Null when MiniValue is null, empty or not a decimal under the current culture, so null
		/// means no usable bound.
		/// </summary>
		private decimal? MinimumValue
		{
			get
			{
				decimal minimumValue;
				if (decimal.TryParse(MiniValue, out minimumValue))
				{
					return minimumValue;
				}
				return null;
			}
		}

		private decimal? MaximumValue
		{
			get
			{
				decimal maximumValue;
				if (decimal.TryParse(MaxValue, out maximumValue))
				{
					return maximumValue;
				}
				return null;
			}
		}

		private decimal? Step
		{
			get
			{
				decimal basicUnit;
				if (decimal.TryParse(BasicUnit, out basicUnit))
				{
					return basicUnit;
				}
				return null;
			}
		}

		/// <summary>
		/// Starts null, so an invalid first entry sets the text to null, which a TextBox shows as
		/// empty.
		/// </summary>
		private string previousText = null;

		protected override void OnPreviewKeyUp(KeyEventArgs e)
		{
			base.OnPreviewKeyUp(e);
			// An empty box counts as acceptable and leaves previousText unchanged.
			if (string.IsNullOrEmpty(this.Text))
			{
				return;
			}
			decimal inputValue;
			if (!decimal.TryParse(this.Text, out inputValue))
			{
				//如果修改为非数字的场合，恢复至上次值
				this.Text = previousText;
			}
			// Stores the accepted or restored text for comparison at the next key release.
			previousText = this.Text;
		}
	}
}
