// Stand-in for the Silverlight runtime (System.Windows.Media.Animation): timelines and a Storyboard
// with no clock, which takes every animation straight to its end value. It is not part of the product.
namespace System.Windows.Media.Animation
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Text.RegularExpressions;

	public abstract class Timeline : DependencyObject
	{
		public TimeSpan? BeginTime { get; set; }
		public Duration Duration { get; set; }
	}

	public class DoubleAnimation : Timeline
	{
		public double? From { get; set; }
		public double? To { get; set; }
	}

	public class DoubleAnimationUsingKeyFrames : Timeline
	{
		public List<DoubleKeyFrame> KeyFrames { get; } = new List<DoubleKeyFrame>();
	}

	public abstract class DoubleKeyFrame : DependencyObject
	{
		public double Value { get; set; }
		public KeyTime KeyTime { get; set; }
	}

	public class SplineDoubleKeyFrame : DoubleKeyFrame
	{
		public KeySpline KeySpline { get; set; }
	}

	public class KeySpline
	{
		/// <summary>
		/// The control points are dropped in this stub, unlike Silverlight, whose KeySpline keeps
		/// them as ControlPoint1 and ControlPoint2.
		/// </summary>
		public KeySpline(double x1, double y1, double x2, double y2)
		{
		}
	}

	public struct KeyTime
	{
		/// <summary>There is no clock here, so the time is not kept.</summary>
		public static KeyTime FromTimeSpan(TimeSpan timeSpan) { return new KeyTime(); }
	}

	public class Storyboard : Timeline
	{
		static readonly Regex s_Step = new Regex(@"\((?:(\w+)\.)?(\w+)\)(?:\[(\d+)\])?");

		public List<Timeline> Children { get; } = new List<Timeline>();

		public event EventHandler Completed;

		public static void SetTarget(Timeline timeline, DependencyObject target) { timeline.SetAttached("Storyboard.Target", target); }

		public static void SetTargetProperty(Timeline timeline, PropertyPath path) { timeline.SetAttached("Storyboard.TargetProperty", path); }

		static PropertyPath GetTargetProperty(Timeline timeline) { return (PropertyPath)timeline.GetAttached("Storyboard.TargetProperty", null); }

		/// <summary>With no clock, every animation goes at once to its end value; then Completed is raised.</summary>
		public void Begin()
		{
			SkipToFill();
			if (Completed != null)
				Completed(this, EventArgs.Empty);
		}

		public void SkipToFill()
		{
			foreach (Timeline child in Children)
			{
				// Here a DoubleAnimation with no To sets nothing, unlike Silverlight, which then
				// animates toward the property's base value. BeginTime and Duration are not read
				// at all.
				double? value = child is DoubleAnimation ? ((DoubleAnimation)child).To : null;
				var keyFrames = child as DoubleAnimationUsingKeyFrames;
				if (keyFrames != null && keyFrames.KeyFrames.Count > 0)
					value = keyFrames.KeyFrames[keyFrames.KeyFrames.Count - 1].Value;
				if (value.HasValue)
					SetValue(child.GetAttached("Storyboard.Target", null), GetTargetProperty(child).Path, value.Value);
			}
		}

		/// <summary>Follows a path such as "(UIElement.RenderTransform).(TransformGroup.Children)[2].(ScaleTransform.ScaleY)"; a step that leads nowhere throws.</summary>
		static void SetValue(object target, string path, double value)
		{
			MatchCollection steps = s_Step.Matches(path);
			if (steps.Count == 0)
				throw new InvalidOperationException("Cannot resolve TargetProperty " + path);
			for (int i = 0; i < steps.Count; i++)
			{
				Group owner = steps[i].Groups[1], index = steps[i].Groups[3];
				PropertyInfo property = target == null ? null : target.GetType().GetProperty(steps[i].Groups[2].Value);
				if (property == null || (owner.Success && !IsOfType(target.GetType(), owner.Value)))
					throw new InvalidOperationException("Cannot resolve TargetProperty " + path + " on " + target);
				if (i == steps.Count - 1 && !index.Success)
				{
					property.SetValue(target, value);
					return;
				}
				target = property.GetValue(target);
				if (index.Success)
					target = ((IList)target)[int.Parse(index.Value)];
			}
			throw new InvalidOperationException("Cannot resolve TargetProperty " + path);
		}

		static bool IsOfType(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
				if (type.Name == name)
					return true;
			return false;
		}
	}
}
