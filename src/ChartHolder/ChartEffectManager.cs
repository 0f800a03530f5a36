/*
 * Connects an XML chart description to the drawn XAML elements of a chart, then adds tooltips,
 * hover highlighting, click events and entrance animations to them. The constructor first indexes
 * every named element under the container. It then reads the chart type, orientation and style
 * from Dgm nodes and wraps the elements named by the grapharea, serie, legend, axis and caption
 * nodes in typed objects. Callers then use AddTooltips, AddHyperlinks or AddHighLightings for
 * interaction, and the Add...Animation methods to queue timelines on one shared Storyboard that
 * StartAnimation plays. Every animation method hands its element to ApplyAnimation, which stacks a
 * new transform or effect on that element and targets it by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Xml.Linq;
using Dorlalix.P5.Silverlight.Controls.BusinessObjects;

namespace Dorlalix.P5.Silverlight.Controls.ChartHolder
{
	/// <summary>
	/// Менеджер работы с эффектами объекта Chart
	/// </summary>
	public class ChartEffectManager
	{

		/// <summary>
		/// Контейнер Xaml объектов Chart
		/// </summary>
		Panel m_XamlContainer;
		/// <summary>
		/// Xml описание диаграммы
		/// </summary>
		XDocument m_Document;
		/// <summary>
		/// Хрантит список объектов XamlBox с идентификаторами 
		/// </summary>
		Dictionary<string, FrameworkElement> m_ContaineredObjects = new Dictionary<string, FrameworkElement>();
		/// <summary>
		/// Раскадровка анимации Xaml
		/// </summary>
		Storyboard m_Storyboard;
		/// <summary>
		/// Начальное смещение во времени анимации проигрывания эффектов
		/// </summary>
		System.TimeSpan m_BeginTime = System.TimeSpan.FromSeconds(0.6);
		/// <summary>
		/// Размер области диаграммы
		/// </summary>
		Size m_ChartSize = new Size(800, 600);
		/// <summary>
		/// Элемент графической области PlotArea
		/// </summary>
		FrameworkElement m_GraphArea;
		/// <summary>
		/// Список типизированных коллекций рядов Chart
		/// </summary>
		List<ChartSerie> m_Series = new List<ChartSerie>();
		/// <summary>
		/// Хранит список элементов с Clip, которым назначена анимация с OpacityIncreasing, для того чтобы не назначать еще одну анимацию (Были замечены самопроизвольные обрезания таких элементов)
		/// </summary>
		List<FrameworkElement> m_OpacityElements;
		/// <summary>
		/// Элемент управления отображением подсказок 
		/// </summary>
		ToolTip m_Tooltip;
		/// <summary>
		/// Список объектов, к которым представлены подсказки
		/// </summary>
		Dictionary<UIElement, object> m_Tooltips = new Dictionary<UIElement, object>();
		/// <summary>
		/// Массив индексов кликабельных элементов рядов
		/// </summary>
		int[] m_ClickableSeries;
		/// <summary>
		/// Шаблон ссылки для серии
		/// </summary>
		string m_SerieClickUrl;
		/// <summary>
		/// Filled by InitDgm from the Dgm type, orientation and style attributes. They keep their
		/// enum default when those attributes are missing. The chart type also decides whether
		/// ApplyAnimation honours the ShowLeft and ShowRight clip reveals.
		/// </summary>
		ChartType m_ChartType;
		ChartOrientation m_ChartOrientation;
		ChartStyle m_ChartStyle;

		/// <summary>
		/// ChartWorkXml must be well-formed, because XDocument.Parse throws otherwise. The
		/// container must already hold the drawn chart elements, since their names are indexed once
		/// here and elements added later are never seen. ToolTip is the single shared tooltip
		/// control that every SetTooltip handler fills and shows.
		/// </summary>
		public ChartEffectManager(string ChartWorkXml, Panel XamlContainer, ToolTip ToolTip)
		{
			m_OpacityElements = new List<FrameworkElement>();

			m_Tooltip = ToolTip;
			m_Document = XDocument.Parse(ChartWorkXml);
			m_XamlContainer = XamlContainer;
			// Indexing must run before InitPlotArea, because every wrapper object is found by
			// looking up an XML name attribute in the dictionary this call fills.
			SearchForNamedObjects(XamlContainer);
			InitDgm();
			InitPlotArea();
		}

		/// <summary>
		/// Raised by Serie_MouseLeftButtonDown with the clicked series index and the formatted
		/// SerieClickUrl. Only series listed in ClickableSeries raise it, because AddHyperlinks
		/// wires only those.
		/// </summary>
		public event EventHandler<SerieClickedEventArgs> SerieClicked;

		/// <summary>
		/// Raised by the storyboard's Completed handler set up in CheckStoryBoard, and also
		/// directly by StopAnimation.
		/// </summary>
		public event EventHandler AnimationComplete;
		public ChartPlotArea PlotArea { get; private set; }
		public List<ChartAxis> Axises { get; private set; }
		public List<ChartLegend> Legends { get; private set; }
		public ChartDiagramCaption Caption { get; private set; }
		public List<ChartSerie> Series { get { return m_Series; } }

		/// <summary>
		/// Задает начальное смещение во времени анимации проигрывания эффектов
		/// </summary>
		public TimeSpan AnimationBeginTimeout { get { return m_BeginTime; } set { m_BeginTime = value; } }
		/// <summary>
		/// Стиль тултипов к эементам диаграммы
		/// </summary>
		public Style ToolTipStyle { get; set; }


		/// <summary>
		/// Every Dgm node in the document is read in turn, so when there are several of them the
		/// last one that carries a given attribute wins.
		/// </summary>
		void InitDgm()
		{
			var dgms = m_Document.Descendants("Dgm");
			foreach (XElement dgm in dgms)
			{
				if (dgm != null)
				{
					//Заполняем тип диаграммы
					string chartTypeString = dgm.AttributeValue("type");
					// A type string that Enum.Parse rejects with ArgumentException becomes
					// ChartType.Undefined instead of failing construction. The match ignores case,
					// so "lines" and "Lines" both give ChartType.Lines.
					if (!String.IsNullOrEmpty(chartTypeString))
						try
						{
							m_ChartType = (ChartType)Enum.Parse(typeof(ChartType), chartTypeString, true);
						}
						catch (ArgumentException)
						{
							m_ChartType = ChartType.Undefined;
						}
					//Заполняем ориентацию
					string chartOrientation = dgm.AttributeValue("orientation");
					// Matched without regard to case: "LeftToRight" gives Vertical and "UpToDown"
					// gives Horizontal. Any other string leaves the previous value unchanged.
					if (chartOrientation != null)
						switch (chartOrientation.ToLower())
						{
							case "lefttoright": m_ChartOrientation = ChartOrientation.Vertical; break;
							case "uptodown": m_ChartOrientation = ChartOrientation.Horizontal; break;
						}
					//Заполняем стиль
					string chartStyle = dgm.AttributeValue("style");
					// Same rule as for the type: a style string Enum.Parse rejects becomes
					// ChartStyle.Undefined.
					if (!String.IsNullOrEmpty(chartStyle))
						try
						{
							m_ChartStyle = (ChartStyle)Enum.Parse(typeof(ChartStyle), chartStyle, true);
						}
						catch (ArgumentException)
						{
							m_ChartStyle = ChartStyle.Undefined;
						}
				}
			}

		}
		/// <summary>
		/// Builds the typed wrappers in a fixed order: plot area, series with markers and point
		/// labels, legends, axes, then the chart caption. Series must exist before legends, because
		/// legend items are linked to series by index. Plot area, series, legend and axis nodes
		/// with no drawn element are skipped. Point labels, tick groups, axis headers and captions
		/// are created even when their element lookup returns null.
		/// </summary>
		void InitPlotArea()
		{
			//Графическая область
			var grapharea = m_Document.Descendants("grapharea");
			foreach (XElement element in grapharea)
			{
				// PlotArea comes from the last grapharea node whose named element is found.
				m_GraphArea = GetContaineredObjectByName(element);
				if (m_GraphArea != null)
				{
					PlotArea = new ChartPlotArea(m_GraphArea, element);
				}
			}
			//Ряды
			var series = m_Document.Descendants("serie");
			foreach (XElement serie in series)
			{
				FrameworkElement fe = GetContaineredObjectByName(serie);
				if (fe != null)
				{
					// If index is still -1 after reading the attribute, the series takes its
					// position in m_Series; a third series without an index gets 2. Explicit and
					// positional indexes can coincide, and all index lookups use FirstOrDefault,
					// so the earlier series is the one found.
					int index = -1;
					serie.AttributeValue("index", ref index);
					ChartSerie cs = new ChartSerie(fe, serie, index == -1 ? m_Series.Count : index);
					// serie_type is parsed with no fallback, so a value that is not a
					// SeriesChartType name throws ArgumentException out of the constructor.
					if (serie.Attribute("serie_type") != null)
						cs.SerieType = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), serie.Attribute("serie_type").Value, true);
					// zero_coord is parsed with the invariant culture, so it needs a dot as the
					// decimal separator, as in "245.5". It becomes the scaling anchor of the
					// GrowingUp effect.
					if (!String.IsNullOrEmpty(serie.AttributeValue("zero_coord")))
						cs.ZeroCordinate = double.Parse(serie.AttributeValue("zero_coord"), System.Globalization.CultureInfo.InvariantCulture);
					m_Series.Add(cs);
					//Маркер
					XElement markerElem = null;
					if ((markerElem = serie.Element("marker")) != null)
					{
						// The marker drawing is found by a naming rule: the series element's name
						// followed by "Markers". Without that drawing the series has no markers.
						FrameworkElement elem = GetContaineredObjectByName(String.Format("{0}Markers", fe.Name));
						if (elem != null)
							cs.Markers = new ChartSerieMarkers(elem, markerElem);
					}

					//Подписи точек
					foreach (XElement pointElem in serie.Elements("point"))
						{

							// Each point may carry a label node. The label object is added even
							// when no drawn element has its name, and AddSeriesLabelsAnimation
							// later skips those with a null element.
							XElement labelElem = pointElem.Element("label");
							if (labelElem != null)
							{
								FrameworkElement labelElement = GetContaineredObjectByName(labelElem);
								cs.Labels.Add(new ChartSerieLabel(labelElement, labelElem));
							}
						}
				}
			}
			//Легенды
			if (Legends == null)
				Legends = new List<ChartLegend>();

			// A legend is built only when its node's element is drawn. Its items are searched at
			// any depth below the legend node.
			foreach (XElement legendElem in m_Document.Descendants("legend"))
			{
				FrameworkElement fe = GetContaineredObjectByName(legendElem);
				if (fe != null)
				{
					ChartLegend leg = new ChartLegend(fe, legendElem);
					Legends.Add(leg);
					IEnumerable<XElement> items = legendElem.Descendants("item");
					foreach (XElement item in items)
					{
						FrameworkElement itemFe = GetContaineredObjectByName(item);
						if (itemFe != null)
						{
							int serieIndex = -1;
							item.AttributeValue("SerieIndex", ref serieIndex);
							// SerieIndex must lie between 0 and the series count minus one and
							// must also equal some series' Index; with three series, SerieIndex 3
							// is ignored. The matching series gets the item as its Legend, so a
							// later item with the same index replaces it on the series while both
							// stay in the legend's Items.
							if (serieIndex >= 0 && serieIndex < m_Series.Count)
							{
								ChartSerie chSerie = m_Series.FirstOrDefault(x => x.Index == serieIndex);
								if (chSerie != null)
								{
									chSerie.Legend = new ChartLegendItem(itemFe, item,chSerie);
									leg.Items.Add(chSerie.Legend);
								}
							}
						}
					}
				}
			}
			//Оси
			if (Axises == null)
				Axises = new List<ChartAxis>();
			foreach (XElement axis in m_Document.Descendants("axis"))
			{
				FrameworkElement linefe = null;
				// Axis elements are cast to Canvas. The first Line child is taken as the axis
				// line, and an axis without a Line child is not added to Axises.
				Canvas fe = (Canvas)GetContaineredObjectByName(axis);
				if (fe != null)
				{
					//Линия оси
					foreach (UIElement o in fe.Children)
					{
						if (o is System.Windows.Shapes.Line)
						{
							linefe = (FrameworkElement)o;
							break;
						}
					}

					if (linefe != null)
					{
						// Each axis with a line needs a type attribute holding an AxisTypes name,
						// matched without regard to case. The axis Add...Animation methods find
						// their axis by this type and take the first match.
						string type = axis.Attribute("type").Value;
						AxisTypes at = (AxisTypes)System.Enum.Parse(typeof(AxisTypes), type, true);
						ChartAxis axis_cs = new ChartAxis(linefe, axis, at);
						XElement gridElem = axis.Element("grid");
						if (gridElem != null)
						{
							FrameworkElement grid = GetContaineredObjectByName(gridElem);
							axis_cs.Grid = grid;
						}
						Axises.Add(axis_cs);

						//Метки
						XElement ticks = axis.Element("ticks");
						// Only the first direct ticks node is used, and it is wrapped as a single
						// label for the whole tick group.
						if (ticks != null)
						{
							FrameworkElement ticksElement = GetContaineredObjectByName(ticks);
							axis_cs.Labels.Add(new ChartAxisLabel(ticksElement, ticks));
						}

						//Заголовки
						foreach (XElement valueElem in axis.Descendants("value"))
						{
							if (valueElem != null)
							{
								FrameworkElement valueHeaderElement = GetContaineredObjectByName(valueElem);
								// Each value node found at any depth under the axis becomes a
								// header that keeps a reference to its axis.
								axis_cs.Headers.Add(new ChartAxisTextLabel(valueHeaderElement, valueElem, axis_cs));
							}
						}
						//Заголовок оси
						XElement axisHeader = axis.Element("caption");
						if (axisHeader != null)
						{
							FrameworkElement headerFe = GetContaineredObjectByName(axisHeader);
							axis_cs.Caption = new ChartAxisCaption(headerFe, axisHeader, axis_cs.AxisType);
						}
					}

				}
			}

			//Заголовок диаграммы
			XElement chartCaption = m_Document.Root.Element("caption");
			// Only a caption that is a direct child of the root is taken as the chart caption.
			// Captions nested under axis nodes are handled with their axis above.
			if (chartCaption != null)
			{
				FrameworkElement headerFe = GetContaineredObjectByName(chartCaption);
				Caption = new ChartDiagramCaption(headerFe, chartCaption);
			}
		}
		Rect CollectBounds(FrameworkElement element)
		{
			if (element is Panel)
			{
				foreach (UIElement child in (element as Panel).Children)
				{
					if (child is Path)
					{
						Path p = (Path)child;
						if (p.Data is RectangleGeometry)
						{
							RectangleGeometry rg = (RectangleGeometry)p.Data;
							return rg.Bounds;
						}
					}
				}
				return new Rect(Canvas.GetLeft(element),
								Canvas.GetTop(element),
								element.ActualWidth,
								element.ActualHeight);
			}
			else
				return new Rect(0, 0, double.NaN, double.NaN);
		}

		/// <summary>
		/// Поиск именованных объектов в указанном контейнере
		/// </summary>
		/// <param name="container">Контенеир</param>
		void SearchForNamedObjects(Panel container)
		{
			// Walks the tree depth first, but only through Panel children. Content held by
			// non-panel elements, such as a Border's child, is not reached. A nested panel's
			// descendants are registered before the panel itself, and a later element with a
			// duplicate name overwrites the earlier entry. The container passed in is not
			// registered itself.
			foreach (UIElement element in container.Children)
			{
				if (element is Panel)
					SearchForNamedObjects(((Panel)element));
				if (element is FrameworkElement)
				{
					string name = ((FrameworkElement)element).Name;
					if (!string.IsNullOrEmpty(name))
						m_ContaineredObjects[name] = ((FrameworkElement)element);
				}
			}
		}

		/// <summary>
		/// Содержит ли Xaml контейнер объект, связанный с переданным элементом
		/// </summary>
		/// <param name="element">Элемент данных диаграммы</param>
		/// <returns></returns>
		public bool IsContaineredObjectExists(XElement element)
		{
			return GetContaineredObjectByName(element) != null;
		}

		/// <summary>
		/// Возвращает объект xaml, связанный с элементом. По элементу извлекается имя name, а затем по имени, извлекается объект по соотвествию в шаблоне.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public FrameworkElement GetContaineredObjectByName(XElement element)
		{
			// Returns null both when the XML node has no name and when no indexed element has that
			// name, so callers cannot tell the two cases apart.
			string name = element.AttributeValue("name");
			if (string.IsNullOrEmpty(name))
				return null;

			if (!m_ContaineredObjects.ContainsKey(name))
				return null;

			return m_ContaineredObjects[name];
		}

		/// <summary>
		/// Возвращает объект xaml, имеющий название name
		/// </summary>
		/// <param name="name">Имя искомого объекта</param>
		/// <returns></returns>
		protected FrameworkElement GetContaineredObjectByName(string name)
		{
			// String overload used for derived names such as the series name followed by
			// "Markers". It gives the same null results as the XML overload.
			if (string.IsNullOrEmpty(name))
				return null;

			if (!m_ContaineredObjects.ContainsKey(name))
				return null;

			return m_ContaineredObjects[name];
		}
		/// <summary>
		/// Назначает подсказки к серии
		/// </summary>
		public void AddTooltips()
		{
			// Each element can take only one tooltip, because SetTooltip stores it with
			// Dictionary.Add. Calling AddTooltips a second time therefore throws ArgumentException
			// when it reaches an element that already has a non-empty tooltip.
			foreach (ChartSerie cs in m_Series)
			{
				string title = cs.NodeElement.AttributeValue("title");
				// A series that has points gets one tooltip per point. The whole series element only
				// gets the title when it has no points.
				if (!AddSeriePointTooltips(cs.NodeElement, title))
					SetTooltip(cs.FrameworkElement, title);
				//Назначем подсказку в легенду
				if (cs.Legend != null && cs.Legend.FrameworkElement != null)
					SetTooltip(cs.Legend.FrameworkElement, title);
			}
		}
		/// <summary>
		/// Назначает подсказку к xaml объекту
		/// </summary>
		/// <param name="element">Xaml объект</param>
		/// <param name="TooltipText">Текст подсказки</param>
		void SetTooltip(FrameworkElement element, string TooltipText)
		{
			// Null elements and empty texts are skipped, so a series without a title gets no
			// tooltip on its own element or on its legend item.
			if (element == null)
				return;

			if (string.IsNullOrEmpty(TooltipText))
				return;
			TextBlock tooltipContent = new TextBlock();
			if(ToolTipStyle!=null)
				tooltipContent.Style =ToolTipStyle;
			tooltipContent.Text = TooltipText;
			// The TextBlock is stored per element so the shared tooltip control can switch content
			// as the mouse moves between elements. The handlers look it up again through sender.
			m_Tooltips.Add(element, tooltipContent);
			element.MouseEnter += (sender, e) =>
			{
				m_Tooltip.Content = m_Tooltips[(UIElement)sender];
				m_Tooltip.OnMouseMove(sender, e);
			};
			// Content is reassigned only when it differs, because the shared control may be
			// showing another element's text after a fast move between elements.
			element.MouseMove += (sender, e) =>
			{
				object el = m_Tooltips[(UIElement)sender];
				if (m_Tooltip.Content != el)
					m_Tooltip.Content = el;
				m_Tooltip.OnMouseMove(sender, e);
			};
			// Leaving any element collapses the shared tooltip. The next MouseEnter sets its
			// content again and passes the mouse event to it.
			element.MouseLeave += (sender, e) =>
			{
				m_Tooltip.Visibility = System.Windows.Visibility.Collapsed;
			};
		}

		/// <summary>
		/// Name-based overload for point tooltips. Points are XML nodes, so the drawn point is
		/// found in the name index, and names that are not indexed are skipped without error.
		/// </summary>
		void SetTooltip(string FrameworkElementName, string TooltipText)
		{
			if (string.IsNullOrEmpty(TooltipText))
				return;

			if (string.IsNullOrEmpty(FrameworkElementName))
				return;

			if (m_ContaineredObjects.ContainsKey(FrameworkElementName))
				SetTooltip(m_ContaineredObjects[FrameworkElementName], TooltipText);
		}

		/// <summary>
		/// Returns true as soon as the series node has any point descendant, even when none of
		/// those points has a drawn element or a text. In that case the series element itself also
		/// gets no tooltip.
		/// </summary>
		bool AddSeriePointTooltips(XElement serieElement, string SerieTooltipText)
		{
			bool result = false;
			var points = serieElement.Descendants("point");
			foreach (XElement point in points)
			{
				SetTooltip(point.AttributeValue("name"),
						   GetCollectedText(SerieTooltipText, point.AttributeValue("title")));
				result = true;
			}

			return result;
		}
		/// <summary>
		/// Joins the non-empty values one per line and trims the ends. ("Revenue", "Q1: 120") gives
		/// those two texts on two lines, (null, "Q1: 120") gives "Q1: 120", and two empty values
		/// give an empty string, which SetTooltip ignores.
		/// </summary>
		string GetCollectedText(params string[] Values)
		{
			StringBuilder sb = new StringBuilder();
			foreach (var value in Values)
				if (!String.IsNullOrEmpty(value))
					sb.AppendLine(value);
			return sb.ToString().Trim();
		}

		/// <summary>
		/// The indexes are matched against ChartSerie.Index, not positions in Series, and must be
		/// set before AddHyperlinks reads them. SerieClickUrl is a String.Format template whose {0}
		/// receives the clicked index.
		/// </summary>
		public int[] ClickableSeries { get { return m_ClickableSeries; } set { m_ClickableSeries = value; } }
		public string SerieClickUrl { get { return m_SerieClickUrl; } set { m_SerieClickUrl = value; } }
		public ChartType ChartType { get { return m_ChartType; } }
		public ChartOrientation ChartOrientation { get { return m_ChartOrientation; } }
		public ChartStyle ChartStyle { get { return m_ChartStyle; } }

		public void AddHyperlinks()
		{
			if (m_ClickableSeries == null)
				return;
			// Indexes with no matching series are ignored. A listed duplicate wires the click
			// handler twice, so SerieClicked is raised twice for each click.
			foreach (int serieIndex in m_ClickableSeries)
			{
				ChartSerie cs = m_Series.FirstOrDefault(x => x.Index == serieIndex);
				if (cs != null)
					SetSerieHyperlink(cs);
			}
		}

		/// <summary>
		/// Every series gets hover highlighting. This can be combined with AddHyperlinks, which
		/// adds its own hover handlers to legend items.
		/// </summary>
		public void AddHighLightings()
		{
			foreach (ChartSerie cs in m_Series)
				SetSerieHighLightings(cs);
		}

		/// <summary>
		/// Назначает обработчик события MouseLeftButtonDown эелементам ряда, вызывая событие ряда события SerieClicked (преднасначенное для формирования ссылки и её вызова)
		/// </summary>
		/// <param name="ChartSerie"></param>
		void SetSerieHyperlink(ChartSerie ChartSerie)
		{
			// Tag carries the series Index so the shared handlers can find the series from sender.
			// The hand cursor marks the element as clickable.
			FrameworkElement element = ChartSerie.FrameworkElement;
			element.Tag = ChartSerie.Index;
			element.MouseLeftButtonDown += Serie_MouseLeftButtonDown;
				element.Cursor = Cursors.Hand;
			// The legend item gets the same click handler plus hover highlighting, so a click on
			// the legend raises SerieClicked with the same index.
			if (ChartSerie.Legend != null)
			{
				element = ChartSerie.Legend.FrameworkElement;
				element.Tag = ChartSerie.Index;
				element.MouseLeftButtonDown += Serie_MouseLeftButtonDown;
				element.MouseEnter += Serie_MouseEnter;
				element.MouseLeave += Serie_MouseLeave;
				element.Cursor = Cursors.Hand;
			}

		}

		/// <summary>
		/// Highlighting dims a series and its legend item together: entering either one sets both
		/// to 0.8 opacity, and leaving restores 1.
		/// </summary>
		void SetSerieHighLightings(ChartSerie chartSerie)
		{
			FrameworkElement element = chartSerie.FrameworkElement;
			element.Tag = chartSerie.Index;
			element.MouseEnter += Serie_MouseEnter;
			element.MouseLeave += Serie_MouseLeave;
			if (chartSerie.Legend != null && chartSerie.Legend.FrameworkElement != null)
			{
				element = chartSerie.Legend.FrameworkElement;
				element.Tag = chartSerie.Index;
				element.MouseEnter += Serie_MouseEnter;
				element.MouseLeave += Serie_MouseLeave;
			}
		}
		/// <summary>
		/// Finds the series from the Tag written by SetSerieHyperlink or SetSerieHighLightings.
		/// Elements without a Tag are ignored.
		/// </summary>
		private void Serie_MouseLeave(object sender, MouseEventArgs e)
		{
			ChartSerie cs;
			if (((FrameworkElement)sender).Tag != null)
			{
				int serieIndex = (int)((FrameworkElement)sender).Tag;
				cs = m_Series.FirstOrDefault(x => x.Index == serieIndex);
				if (cs != null)
				{
					cs.FrameworkElement.Opacity = 1;
					if (cs.Legend != null && cs.Legend.FrameworkElement != null)
						cs.Legend.FrameworkElement.Opacity = 1;
				}
			}
		}

		private void Serie_MouseEnter(object sender, MouseEventArgs e)
		{
			ChartSerie cs;
			if (((FrameworkElement)sender).Tag != null)
			{
				int serieIndex = (int)((FrameworkElement)sender).Tag;
				cs = m_Series.FirstOrDefault(x => x.Index == serieIndex);
				if (cs != null)
				{
					cs.FrameworkElement.Opacity = 0.8;
					if (cs.Legend != null && cs.Legend.FrameworkElement != null)
						cs.Legend.FrameworkElement.Opacity = 0.8;
				}
			}
		}

		/// <summary>
		/// The Tag is read back through its string form. With no SerieClicked subscriber, nothing
		/// happens.
		/// </summary>
		private void Serie_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			int serieIndex = -1;
			if (int.TryParse(((FrameworkElement)sender).Tag.ToString(), out serieIndex))
				if (SerieClicked != null)
				{
					string url = SerieClickUrl;
					if (!String.IsNullOrEmpty(url))
						url = String.Format(url, serieIndex.ToString());
					SerieClicked(sender, new SerieClickedEventArgs(serieIndex, url));
				}
		}

		#region Animation
		/// <summary>
		/// Creates the shared storyboard on first use and registers it in the container's resources
		/// under a fixed key. Later calls return at once, so every Add...Animation call appends to
		/// this one storyboard.
		/// </summary>
		void CheckStoryBoard()
		{
			if (m_Storyboard != null)
				return;
			m_Storyboard = new Storyboard();
			m_Storyboard.Completed += (s, e) =>
			{
				if (AnimationComplete != null)
					AnimationComplete(this, EventArgs.Empty);
			};
			m_XamlContainer.Resources.Add("ChartAnimationStoryBoard", m_Storyboard);
		}

		/// <summary>
		/// Returns false when no Add...Animation method has created the storyboard, or when none
		/// queued a timeline, for example when every requested effect resolved to HideLeft or
		/// HideRight.
		/// </summary>
		public bool StartAnimation()
		{
			if (m_Storyboard == null)
				return false;
			if (m_Storyboard.Children.Count == 0)
				return false;
			m_Storyboard.Begin();
			return true;
		}
		/// <summary>
		/// SkipToFill moves every timeline to its final value, so the elements show in their end
		/// state. AnimationComplete is raised here so listeners get the same event as after a
		/// normal run.
		/// </summary>
		public void StopAnimation()
		{
			if (m_Storyboard != null)
			{
				m_Storyboard.SkipToFill();
				if (AnimationComplete != null)
					AnimationComplete(this, EventArgs.Empty);
			}
		}

		#region Series animation
		/// <summary>
		/// Применяет анимацию к ряду диаграммы
		/// </summary>
		/// <param name="animationType">Тип анимации</param>
		/// <param name="index">Индекс ряда data</param>
		/// <param name="beginTime">Начальное смещение во времени относительно начала запуска раскадровки</param>
		/// <param name="timeDuration">Продолжительность эффекта</param>
		public void AddSeriesAnimation(ChartEffectAnimation animationType,
									   int index,
									   int beginTime,
									   int timeDuration)
		{
			// Times are millisecond offsets from m_BeginTime. With the default 0.6 s, beginTime
			// 400 and timeDuration 500 make the effect run from 1.0 s to 1.5 s after Begin.
			CheckStoryBoard();
			TimeSpan animationBeginTime = m_BeginTime + TimeSpan.FromMilliseconds(beginTime);
			TimeSpan period = TimeSpan.FromMilliseconds(timeDuration);

			// index is matched against ChartSerie.Index. An unknown index adds nothing, but the
			// storyboard has already been created by then.
			ChartSerie cs = m_Series.FirstOrDefault(x => x.Index == index);

			if (cs != null)
			{
				// graphic artifacts
				if (m_ChartType != ChartType.Lines)
					if ((animationType == ChartEffectAnimation.ShowLeft || animationType == ChartEffectAnimation.ShowRight)
						&&
						!(m_ChartType == ChartType.Multiply && cs.SerieType != null && cs.SerieType == SeriesChartType.Area))
						animationType = ChartEffectAnimation.OpacityIncreasing;

				// Turn effects are never applied to series and are replaced by a fade-in. The
				// check above has already turned ShowLeft and ShowRight into a fade-in for every
				// chart that is not Lines, except Area series of a Multiply chart. The series'
				// markers then get the same resolved effect and timing.
				switch(animationType)
					{
						case ChartEffectAnimation.ClockwiseTurn:
						case ChartEffectAnimation.CounterClockwiseTurn:
							animationType = ChartEffectAnimation.OpacityIncreasing;
							break;
					}

				//целевой объект
				ApplyAnimation(m_ChartOrientation,
							   cs.FrameworkElement,
							   cs.Bounds == Rect.Empty ? new Rect(0, 0, 0, 0) : cs.Bounds, cs.ZeroCordinate,
							   animationType,
							   animationBeginTime,
							   new Duration(period));
				//если есть, то маркеры
				if (cs.Markers != null)
					ApplyAnimation(m_ChartOrientation,
								   cs.Markers.FrameworkElement,
								   cs.Bounds == Rect.Empty ? new Rect(0, 0, 0, 0) : cs.Bounds, cs.ZeroCordinate,
								   animationType,
								   animationBeginTime,
								   new Duration(period));
			}

		}


		#endregion

		#region Axis animation
		/// <summary>
		/// Применяет эффект анимации к оси
		/// </summary>
		/// <param name="axisType"></param>
		/// <param name="animationType"></param>
		/// <param name="beginTime"></param>
		/// <param name="timeDuration"></param>
		public void AddAxisAnimation(AxisTypes axisType,
									   ChartEffectAnimation animationType,
									   int beginTime,
									   int timeDuration)
		{
			// Axises is never null after construction, so nothing is found only when no axis of
			// the requested type was built. In that case no storyboard is created.
			ChartAxis ca = (Axises.FirstOrDefault(x => x.AxisType == axisType));
			if (ca != null)
			{
				CheckStoryBoard();
				//BeginTime
				TimeSpan animationBeginTime = m_BeginTime + TimeSpan.FromMilliseconds(beginTime);
				//Duration
				TimeSpan period = TimeSpan.FromMilliseconds(timeDuration);

				// Axes take only scale, movement or fade effects, and reveal and turn effects
				// become a fade-in. The axis line and its grid are animated with Vertical
				// orientation whatever the chart's orientation is.
				switch(animationType)
				{
					case ChartEffectAnimation.ShowLeft:
					case ChartEffectAnimation.ShowRight:
					case ChartEffectAnimation.ClockwiseTurn:
					case ChartEffectAnimation.CounterClockwiseTurn:
						animationType = ChartEffectAnimation.OpacityIncreasing;
						break;
				}

				//целевой объект
				ApplyAnimation(ChartOrientation.Vertical,
							   ca.FrameworkElement,
							   ca.Bounds,
							   null,
							   animationType,
							   animationBeginTime,
							   new Duration(period));
				//если есть, то линия сетки оси
				if (ca.Grid != null)
					ApplyAnimation(ChartOrientation.Vertical,
								   ca.Grid,
								   ca.GridBounds,
								   null,
								   animationType,
								   animationBeginTime,
								   new Duration(period));
			}

		}

		/// <summary>
		/// Animates the tick label groups of the first axis of the given type, all with one begin
		/// time and duration.
		/// </summary>
		public void AddLabelAnimation(AxisTypes axisType,
									  ChartEffectAnimation animationType,
									  int beginTime,
									  int timeDuration)
		{
			ChartAxis ca = (Axises.FirstOrDefault(x => x.AxisType == axisType));
			if (ca != null)
			{
				CheckStoryBoard();
				//BeginTime
				TimeSpan animationBeginTime = m_BeginTime + TimeSpan.FromMilliseconds(beginTime);
				//Duration
				TimeSpan period = TimeSpan.FromMilliseconds(timeDuration);
				//Применяем анимацию к каждой подписи
				ca.Labels.All(x =>
				{
					// The switch rewrites the captured animationType on the first pass, so every
					// label gets the same resolved effect.
					switch(animationType)
					{
						case ChartEffectAnimation.ShowLeft:
						case ChartEffectAnimation.ShowRight:
						case ChartEffectAnimation.ClockwiseTurn:
						case ChartEffectAnimation.CounterClockwiseTurn:
							animationType = ChartEffectAnimation.OpacityIncreasing;
							break;
					}
					//целевой объект
					ApplyAnimation(ChartOrientation.Vertical,
								   x.FrameworkElement,
								   x.Bounds,
								   null,
								   animationType,
								   animationBeginTime,
								   new Duration(period));
					return true;
				});


			}

		}

		/// <summary>
		/// Same as AddLabelAnimation, but applied to the axis's value headers, each of which gets
		/// its own timeline.
		/// </summary>
		public void AddAxisHeadersAnimation(AxisTypes axisType,
									  ChartEffectAnimation animationType,
									  int beginTime,
									  int timeDuration)
		{
			ChartAxis ca = (Axises.FirstOrDefault(x => x.AxisType == axisType));
			if (ca != null)
			{
				CheckStoryBoard();
				//BeginTime
				TimeSpan animationBeginTime = m_BeginTime + TimeSpan.FromMilliseconds(beginTime);
				//Duration
				TimeSpan period = TimeSpan.FromMilliseconds(timeDuration);
				//Применяем анимацию к каждой подписи
				ca.Headers.All(x =>
				{
					// Same rewrite as for tick labels: turn and reveal effects become a fade-in
					// for every header.
					switch(animationType)
					{
						case ChartEffectAnimation.ShowLeft:
						case ChartEffectAnimation.ShowRight:
						case ChartEffectAnimation.ClockwiseTurn:
						case ChartEffectAnimation.CounterClockwiseTurn:
							animationType = ChartEffectAnimation.OpacityIncreasing;
							break;
					}
					//целевой объект
					ApplyAnimation(ChartOrientation.Vertical,
								   x.FrameworkElement,
								   x.Bounds,
								   null,
								   animationType,
								   animationBeginTime,
								   new Duration(period));
					return true;
				});


			}

		}
		#endregion

		#region Legend animation
		/// <summary>
		/// Применяет эффект анимации к легенде
		/// </summary>
		/// <param name="animationType"></param>
		/// <param name="beginTime"></param>
		/// <param name="timeDuration"></param>
		public void AddLegendAnimation(ChartEffectAnimation animationType,
									   int beginTime,
									   int timeDuration)
		{
			// Legends is never null after construction, so with no legends the storyboard is still
			// created but nothing is queued.
			if (Legends != null)
			{
				CheckStoryBoard();
				//BeginTime
				TimeSpan animationBeginTime = m_BeginTime + TimeSpan.FromMilliseconds(beginTime);
				//Duration
				TimeSpan period = TimeSpan.FromMilliseconds(timeDuration);

				Legends.All(x =>
				{
					// Legends keep turn effects, which ApplyAnimation applies only when the legend
					// element is a Canvas with children. Clip reveals become a fade-in.
					if (animationType == ChartEffectAnimation.ShowLeft ||
						animationType == ChartEffectAnimation.ShowRight)
						animationType = ChartEffectAnimation.OpacityIncreasing;
					//целевой объект
					ApplyAnimation(ChartOrientation.Vertical,
								   x.FrameworkElement,
								   x.Bounds,
								   null,
								   animationType,
								   animationBeginTime,
								   new Duration(period));
					return true;
				});
			}

		}
		#endregion

		#region Title animation
		/// <summary>
		/// Применяет эффект анимации к заголовку оси
		/// </summary>
		/// <param name="axisType"></param>
		/// <param name="animationType"></param>
		/// <param name="beginTime"></param>
		/// <param name="timeDuration"></param>
		public void AddAxisCaptionAnimation(AxisTypes axisType,
									   ChartEffectAnimation animationType,
									   int beginTime,
									   int timeDuration)
		{
			// Only the first axis of this type is considered. If it has no caption, nothing
			// happens and no storyboard is created.
			ChartAxis ca = (Axises.FirstOrDefault(x => x.AxisType == axisType));

			if (ca != null && ca.Caption != null)
			{
				CheckStoryBoard();
				//BeginTime
				TimeSpan animationBeginTime = m_BeginTime + TimeSpan.FromMilliseconds(beginTime);
				//Duration
				TimeSpan period = TimeSpan.FromMilliseconds(timeDuration);

				// Axis captions keep turn effects. Only the clip reveals are turned into a
				// fade-in.
				if (animationType == ChartEffectAnimation.ShowLeft ||
					animationType == ChartEffectAnimation.ShowRight)
					animationType = ChartEffectAnimation.OpacityIncreasing;
				//целевой объект
				ApplyAnimation(ChartOrientation.Vertical,
							   ca.Caption.FrameworkElement,
							   ca.Caption.Bounds,
							   null,
							   animationType,
							   animationBeginTime,
							   new Duration(period));
			}

		}
		/// <summary>
		/// Применяет эффект анимации к заголовку диаграммы
		/// </summary>
		/// <param name="animationType"></param>
		/// <param name="beginTime"></param>
		/// <param name="timeDuration"></param>
		public void AddDiagramCaptionAnimation(ChartEffectAnimation animationType,
									   int beginTime,
									   int timeDuration)
		{
			// Caption is set only when the root has a direct caption node. Without one, this call
			// does nothing and creates no storyboard.
			if (Caption != null)
			{
				CheckStoryBoard();
				//BeginTime
				TimeSpan animationBeginTime = m_BeginTime + TimeSpan.FromMilliseconds(beginTime);
				//Duration
				TimeSpan period = TimeSpan.FromMilliseconds(timeDuration);

				if (animationType == ChartEffectAnimation.ShowLeft ||
					animationType == ChartEffectAnimation.ShowRight)
					animationType = ChartEffectAnimation.OpacityIncreasing;
				//целевой объект
				ApplyAnimation(ChartOrientation.Vertical,
							   Caption.FrameworkElement,
							   Caption.Bounds,
							   null,
							   animationType,
							   animationBeginTime,
							   new Duration(period));
			}
		}
		#endregion

		#region SeriesLabel animation
		public void AddSeriesLabelsAnimation(ChartEffectAnimation animationType,
									   int beginTime,
									   int timeDuration)
		{
			// The storyboard is created even when no series has labels. Point labels use the
			// chart's own orientation, unlike axis labels, which always use Vertical.
			CheckStoryBoard();
			//BeginTime
			TimeSpan animationBeginTime = m_BeginTime + TimeSpan.FromMilliseconds(beginTime);
			//Duration
			TimeSpan period = TimeSpan.FromMilliseconds(timeDuration);
			//Применяем анимацию к каждой подписи
			if (m_Series != null)
				m_Series.All(x =>
				{
					// All is used only as a loop. Both lambdas return true, so every series and
					// every label is visited, and labels without a drawn element are passed over.
					if (x.Labels != null)
						return x.Labels.All(y =>
							{
								if (y.FrameworkElement != null)
								{
									switch(animationType)
									{
										case ChartEffectAnimation.ShowLeft:
										case ChartEffectAnimation.ShowRight:
										case ChartEffectAnimation.ClockwiseTurn:
										case ChartEffectAnimation.CounterClockwiseTurn:
											animationType = ChartEffectAnimation.OpacityIncreasing;
											break;
									}
									//целевой объект
									ApplyAnimation(ChartOrientation,
												   y.FrameworkElement,
												   y.Bounds,
												   null,
												   animationType,
												   animationBeginTime,
												   new Duration(period));
								}
								return true;
							});
					return true;

				});
		}
		#endregion

		/// <summary>
		/// The plot area keeps turn effects, which apply only when its element is a Canvas with
		/// children, and it uses the chart's orientation.
		/// </summary>
		public void AddPlotAreaAnimation(ChartEffectAnimation animationType,
									   int beginTime,
									   int timeDuration)
		{
			CheckStoryBoard();
			//BeginTime
			TimeSpan animationBeginTime = m_BeginTime + TimeSpan.FromMilliseconds(beginTime);
			//Duration
			TimeSpan period = TimeSpan.FromMilliseconds(timeDuration);
			if (PlotArea != null)
				if (PlotArea.FrameworkElement != null)
				{
					switch(animationType)
					{
						case ChartEffectAnimation.ShowLeft:
						case ChartEffectAnimation.ShowRight:
							animationType = ChartEffectAnimation.OpacityIncreasing;
							break;
					}
					
					//целевой объект
					ApplyAnimation(ChartOrientation,
								   PlotArea.FrameworkElement,
								   PlotArea.Bounds,
								   null,
								   animationType,
								   animationBeginTime,
								   new Duration(period));
				}

		}

		/// <summary>
		/// Queues one effect for one element on the shared storyboard, so CheckStoryBoard must have
		/// run first. Scale and move effects add a new transform and preset it to its start value,
		/// which keeps the element hidden or displaced until its key frames start. Their key times
		/// include beginTime, because these keyframe timelines are given no BeginTime of their own.
		/// bounds gives the pivot for scaling and turning, and zero, when set, replaces the bottom
		/// or left pivot of GrowingUp.
		/// </summary>
		void ApplyAnimation(ChartOrientation orientation,
							FrameworkElement element,
							Rect bounds,
							double? zero,
							ChartEffectAnimation animationType,
							TimeSpan beginTime,
							Duration duration)
		{
			// Horizontal charts swap axes. An effect that scales Y in a Vertical chart scales X
			// here, and the other way round.
			bool isHorizontal = orientation == ChartOrientation.Horizontal;
			//Инициализация Transform
			if (!(element.RenderTransform is TransformGroup))
				element.RenderTransform = new TransformGroup();
			// The index the next added transform will get, taken before adding it. For an element
			// that already holds one transform, the new one is Children[1], and the property paths
			// below point at it. A RenderTransform that is not a TransformGroup is replaced by an
			// empty group.
			int transformIndex = ((TransformGroup)element.RenderTransform).Children.Count;
			//Определяем настройки анимации в зависимости от типа
			switch (animationType)
			{
				// Scales from 0 to 1 while rotating from -360 to 0 degrees around the centre of
				// bounds. Bounds (10, 20, 100, 50) give a pivot of (60, 45). Elements that are not
				// a Canvas with children get no effect.
				case ChartEffectAnimation.ClockwiseTurn:
					if (element is Canvas && ((Canvas)element).Children.Count > 0)
					{
						ScaleTransform st = new ScaleTransform() { ScaleX = 0, ScaleY = 0, CenterX = bounds.Left + bounds.Width / 2, CenterY = bounds.Top + bounds.Height / 2 };
						RotateTransform rot = new RotateTransform() { Angle = -360, CenterX = bounds.Left + bounds.Width / 2, CenterY = bounds.Top + bounds.Height / 2 };
						((TransformGroup)element.RenderTransform).Children.Add(st);
						((TransformGroup)element.RenderTransform).Children.Add(rot);
						// Three timelines, for the X scale, the Y scale and the angle, all running
						// over the same interval.
						DoubleAnimationUsingKeyFrames keyX = new DoubleAnimationUsingKeyFrames();
						DoubleAnimationUsingKeyFrames keyY = new DoubleAnimationUsingKeyFrames();
						DoubleAnimationUsingKeyFrames keyA = new DoubleAnimationUsingKeyFrames();
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						keyX.KeyFrames.Add(kf1);
						kf1.Value = st.ScaleX;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						keyX.KeyFrames.Add(kf2);
						kf2.Value = 1;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						// The spline (0.5, 0, 1, 0.5) starts flat and speeds up towards the end,
						// so the growth is slow at first.
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);

						//Масштаб Y
						//Key frame #1
						kf1 = new SplineDoubleKeyFrame();
						keyY.KeyFrames.Add(kf1);
						kf1.Value = st.ScaleY;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2
						kf2 = new SplineDoubleKeyFrame();
						keyY.KeyFrames.Add(kf2);
						kf2.Value = 1;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);

						//Rotate
						//Key frame #1
						kf1 = new SplineDoubleKeyFrame();
						keyA.KeyFrames.Add(kf1);
						kf1.Value = rot.Angle;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						kf2 = new SplineDoubleKeyFrame();
						keyA.KeyFrames.Add(kf2);
						kf2.Value = 0;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);

						Storyboard.SetTarget(keyY, element);
						Storyboard.SetTarget(keyX, element);
						Storyboard.SetTarget(keyA, element);
						Storyboard.SetTargetProperty(keyY, new PropertyPath(string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleY)", transformIndex)));
						Storyboard.SetTargetProperty(keyX, new PropertyPath(string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleX)", transformIndex)));
						// The rotation was added right after the scale, so it sits at
						// transformIndex + 1.
						Storyboard.SetTargetProperty(keyA, new PropertyPath(string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(RotateTransform.Angle)", transformIndex + 1)));

						m_Storyboard.Children.Add(keyX);
						m_Storyboard.Children.Add(keyY);
						m_Storyboard.Children.Add(keyA);
						break;

					}
					else
					goto case ChartEffectAnimation.HideLeft;
				// Same as ClockwiseTurn but starting at +360 degrees, so the element turns the
				// other way while it grows.
				case ChartEffectAnimation.CounterClockwiseTurn:
					if (element is Canvas && ((Canvas)element).Children.Count > 0)
					{
						ScaleTransform st = new ScaleTransform() { ScaleX = 0, ScaleY = 0, CenterX = bounds.Left + bounds.Width / 2, CenterY = bounds.Top + bounds.Height / 2 };
						RotateTransform rot = new RotateTransform() { Angle = 360, CenterX = bounds.Left + bounds.Width / 2, CenterY = bounds.Top + bounds.Height / 2 };
						((TransformGroup)element.RenderTransform).Children.Add(st);
						((TransformGroup)element.RenderTransform).Children.Add(rot);
						DoubleAnimationUsingKeyFrames keyX = new DoubleAnimationUsingKeyFrames();
						m_Storyboard.Children.Add(keyX);
						DoubleAnimationUsingKeyFrames keyY = new DoubleAnimationUsingKeyFrames();
						m_Storyboard.Children.Add(keyY);
						DoubleAnimationUsingKeyFrames keyA = new DoubleAnimationUsingKeyFrames();
						m_Storyboard.Children.Add(keyA);
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						keyX.KeyFrames.Add(kf1);
						kf1.Value = st.ScaleX;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						keyX.KeyFrames.Add(kf2);
						kf2.Value = 1;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);

						//Масштаб Y
						kf1 = new SplineDoubleKeyFrame();
						keyY.KeyFrames.Add(kf1);
						kf1.Value = st.ScaleY;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						kf2 = new SplineDoubleKeyFrame();
						keyY.KeyFrames.Add(kf2);
						kf2.Value = 1;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);

						//Rotate
						//Key frame #1
						kf1 = new SplineDoubleKeyFrame();
						keyA.KeyFrames.Add(kf1);
						kf1.Value = rot.Angle;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						kf2 = new SplineDoubleKeyFrame();
						keyA.KeyFrames.Add(kf2);
						kf2.Value = 0;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);

						Storyboard.SetTarget(keyY, element);
						Storyboard.SetTarget(keyX, element);
						Storyboard.SetTarget(keyA, element);
						Storyboard.SetTargetProperty(keyY, new PropertyPath(string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleY)", transformIndex)));
						Storyboard.SetTargetProperty(keyX, new PropertyPath(string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleX)", transformIndex)));
						Storyboard.SetTargetProperty(keyA, new PropertyPath(string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(RotateTransform.Angle)", transformIndex + 1)));
						break;
					}
					else
						goto case ChartEffectAnimation.HideLeft;
				// Vertical: scales Y from 0 with the top edge as pivot, so the element unrolls
				// downwards. Horizontal: scales X with the right edge as pivot.
				case ChartEffectAnimation.GrowingDown:
					{
						DoubleAnimationUsingKeyFrames key = new DoubleAnimationUsingKeyFrames();
						ScaleTransform st = new ScaleTransform();
						((TransformGroup)element.RenderTransform).Children.Add(st);
						if (isHorizontal)
						{
							st.ScaleX = 0;
							st.CenterX = bounds.Right;
						}
						else
						{
							st.ScaleY = 0;
							st.CenterY = bounds.Top;
						}
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf1);
						kf1.Value = isHorizontal ? st.ScaleX : st.ScaleY;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf2);
						kf2.Value = 1;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);

						m_Storyboard.Children.Add(key);
						Storyboard.SetTarget(key, element);
						Storyboard.SetTargetProperty(key, new PropertyPath(isHorizontal ? string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleX)", transformIndex) : string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleY)", transformIndex)));
					}
					break;
				// Vertical: scales X with the right edge as pivot, so the element grows leftwards.
				// Horizontal: scales Y with the bottom edge as pivot.
				case ChartEffectAnimation.GrowingLeft:
					{
						DoubleAnimationUsingKeyFrames key = new DoubleAnimationUsingKeyFrames();
						ScaleTransform st = new ScaleTransform();
						((TransformGroup)element.RenderTransform).Children.Add(st);
						if (isHorizontal)
						{
							st.ScaleY = 0;
							st.CenterY = bounds.Bottom;
						}
						else
						{
							st.ScaleX = 0;
							st.CenterX = bounds.Right;
						}
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf1);
						kf1.Value = isHorizontal ? st.ScaleY : st.ScaleX;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf2);
						kf2.Value = 1;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);
						m_Storyboard.Children.Add(key);
						Storyboard.SetTarget(key, element);
						Storyboard.SetTargetProperty(key, new PropertyPath(isHorizontal ? string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleY)", transformIndex) : string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleX)", transformIndex)));
					}
					break;
				// Vertical: scales X with the left edge as pivot, so the element grows rightwards.
				// Horizontal: scales Y with the top edge as pivot.
				case ChartEffectAnimation.GrowingRight:
					{
						DoubleAnimationUsingKeyFrames key = new DoubleAnimationUsingKeyFrames();
						ScaleTransform st = new ScaleTransform();
						((TransformGroup)element.RenderTransform).Children.Add(st);
						if (isHorizontal)
						{
							st.ScaleY = 0;
							st.CenterY = bounds.Top;
						}
						else
						{
							st.ScaleX = 0;
							st.CenterX = bounds.Left;
						}
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf1);
						kf1.Value = isHorizontal ? st.ScaleY : st.ScaleX;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf2);
						kf2.Value = 1;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);
						m_Storyboard.Children.Add(key);
						Storyboard.SetTarget(key, element);
						Storyboard.SetTargetProperty(key, new PropertyPath(isHorizontal ? string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleY)", transformIndex) : string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleX)", transformIndex)));
					}
					break;
				// Vertical: scales Y around the zero line when one is given, otherwise around the
				// bottom edge. Horizontal: scales X around zero or the left edge. With zero 300 on
				// a vertical chart, bars above and below y = 300 both grow away from that line.
				case ChartEffectAnimation.GrowingUp:
					{
						DoubleAnimationUsingKeyFrames key = new DoubleAnimationUsingKeyFrames();
						ScaleTransform st = new ScaleTransform();
						((TransformGroup)element.RenderTransform).Children.Add(st);
						if (isHorizontal)
						{
							st.ScaleX = 0;
							st.CenterX = zero.HasValue ? zero.Value : bounds.Left;
						}
						else
						{
							st.ScaleY = 0;
							st.CenterY = zero.HasValue ? zero.Value : bounds.Bottom;
						}
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf1);
						kf1.Value = isHorizontal ? st.ScaleX : st.ScaleY;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf2);
						kf2.Value = 1;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);
						m_Storyboard.Children.Add(key);
						Storyboard.SetTarget(key, element);
						Storyboard.SetTargetProperty(key, new PropertyPath(isHorizontal ? String.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleX)", transformIndex) : String.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(ScaleTransform.ScaleY)", transformIndex)));
					}
					break;
				// Movement effects start the element off by a multiple of the plot area's size and
				// slide it into place, so PlotArea must have been built. Vertical MovementDown
				// starts at Y = -2 × plot height, which is -800 for a plot area 400 high, so the
				// element drops in from above.
				case ChartEffectAnimation.MovementDown:
					{
						DoubleAnimationUsingKeyFrames key = new DoubleAnimationUsingKeyFrames();
						TranslateTransform tt = new TranslateTransform();
						((TransformGroup)element.RenderTransform).Children.Add(tt);
						if (isHorizontal)
							tt.X = PlotArea.Bounds.Width * 3;
						else
							tt.Y = -PlotArea.Bounds.Height * 2;
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf1);
						kf1.Value = isHorizontal ? tt.X : tt.Y;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf2);
						kf2.Value = 0;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						// The spline (0, 1, 0.4, 1) moves fast at first and settles gently at the
						// target.
						kf2.KeySpline = new KeySpline(0, 1, 0.4, 1);
						m_Storyboard.Children.Add(key);
						Storyboard.SetTarget(key, element);
						Storyboard.SetTargetProperty(key, new PropertyPath(isHorizontal ? string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(TranslateTransform.X)", transformIndex) : string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(TranslateTransform.Y)", transformIndex)));
					}
					break;
				// Vertical: starts 3 plot widths to the right and slides left. Horizontal: starts
				// 3 plot heights below.
				case ChartEffectAnimation.MovementLeft:
					{
						DoubleAnimationUsingKeyFrames key = new DoubleAnimationUsingKeyFrames();
						m_Storyboard.Children.Add(key);
						TranslateTransform tt = new TranslateTransform();
						((TransformGroup)element.RenderTransform).Children.Add(tt);
						if (isHorizontal)
							tt.Y = PlotArea.Bounds.Height * 3;
						else
							tt.X = PlotArea.Bounds.Width * 3;
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf1);
						kf1.Value = isHorizontal ? tt.Y : tt.X;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf2);
						kf2.Value = 0;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0, 1, 0.4, 1);
						Storyboard.SetTarget(key, element);
						Storyboard.SetTargetProperty(key, new PropertyPath(isHorizontal ? string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(TranslateTransform.Y)", transformIndex) : string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(TranslateTransform.X)", transformIndex)));
					}
					break;
				// Vertical: starts 2 plot widths to the left and slides right. Horizontal: starts
				// 2 plot heights above.
				case ChartEffectAnimation.MovementRight:
					{
						DoubleAnimationUsingKeyFrames key = new DoubleAnimationUsingKeyFrames();
						TranslateTransform tt = new TranslateTransform();
						((TransformGroup)element.RenderTransform).Children.Add(tt);
						if (isHorizontal)
							tt.Y = -PlotArea.Bounds.Height * 2;
						else
							tt.X = -PlotArea.Bounds.Width * 2;
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf1);
						kf1.Value = isHorizontal ? tt.Y : tt.X;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf2);
						kf2.Value = 0;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0, 1, 0.4, 1);
						Storyboard.SetTarget(key, element);
						Storyboard.SetTargetProperty(key, new PropertyPath(isHorizontal ? string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(TranslateTransform.Y)", transformIndex) : string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(TranslateTransform.X)", transformIndex)));
						m_Storyboard.Children.Add(key);
					}
					break;
				// Vertical: starts 3 plot heights below and rises. Horizontal: starts 2 plot
				// widths to the left.
				case ChartEffectAnimation.MovementUp:
					{
						DoubleAnimationUsingKeyFrames key = new DoubleAnimationUsingKeyFrames();
						TranslateTransform tt = new TranslateTransform();
						((TransformGroup)element.RenderTransform).Children.Add(tt);
						if (isHorizontal)
							tt.X = -PlotArea.Bounds.Width * 2;
						else
							tt.Y = PlotArea.Bounds.Height * 3;
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf1);
						kf1.Value = isHorizontal ? tt.X : tt.Y;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf2);
						kf2.Value = 0;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0, 1, 0.4, 1);
						Storyboard.SetTarget(key, element);
						Storyboard.SetTargetProperty(key, new PropertyPath(isHorizontal ? string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(TranslateTransform.X)", transformIndex) : string.Format("(UIElement.RenderTransform).(TransformGroup.Children)[{0}].(TranslateTransform.Y)", transformIndex)));
						m_Storyboard.Children.Add(key);
					}
					break;
				case ChartEffectAnimation.OpacityIncreasing:
					// A second fade-in on the same element adds nothing, so only the first
					// request's begin time and duration take effect.
					if (m_OpacityElements.Contains(element))
						goto case ChartEffectAnimation.HideLeft;

					// A plain animation with its own BeginTime. The opacity is set to 0 right
					// away, so the element stays invisible during the delay before the animation
					// starts.
					DoubleAnimation da = new DoubleAnimation();
					m_Storyboard.Children.Add(da);
					da.BeginTime = beginTime;
					da.Duration = duration;
					element.Opacity = 0;
					da.From = 0;
					da.To = 1;
					Storyboard.SetTarget(da, element);
					Storyboard.SetTargetProperty(da, new PropertyPath("(Opacity)"));
					// Recording the element here is what makes the duplicate check above work for
					// every later request.
					m_OpacityElements.Add(element);
					break;
				// Reveals the drawing by scaling its existing rectangular clip from 0 to 1, with
				// the left edge as pivot (the top edge for Horizontal), so it is uncovered from
				// left to right. Only Lines and Multiply charts whose element has a
				// RectangleGeometry clip qualify, and any other element gets no effect. A
				// transform already set on the clip is replaced.
				case ChartEffectAnimation.ShowLeft:
					if ((m_ChartType == ChartType.Lines || m_ChartType == ChartType.Multiply) && (element.Clip != null && element.Clip is RectangleGeometry))
					{

						RectangleGeometry rect = (RectangleGeometry)element.Clip;
						ScaleTransform st = new ScaleTransform();
						if (isHorizontal)
						{
							st.ScaleY = 0;
							st.CenterY = bounds.Top;
						}
						else
						{
							st.ScaleX = 0;
							st.CenterX = bounds.Left;
						}
						rect.Transform = st;
						DoubleAnimationUsingKeyFrames key = new DoubleAnimationUsingKeyFrames();
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf1);
						kf1.Value = 0;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf2);
						kf2.Value = 1;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);
						m_Storyboard.Children.Add(key);
						Storyboard.SetTarget(key, element);
						// The path targets the clip's transform rather than the element's
						// TransformGroup, so transformIndex plays no part here.
						Storyboard.SetTargetProperty(key, new PropertyPath(isHorizontal ? "(UIElement.Clip).(RectangleGeometry.Transform).(ScaleTransform.ScaleY)" : "(UIElement.Clip).(RectangleGeometry.Transform).(ScaleTransform.ScaleX)"));
					}
					else
						goto case ChartEffectAnimation.HideLeft;
					break;
				// The same clip reveal with the right edge as pivot (the bottom edge for
				// Horizontal), uncovering the drawing from right to left.
				case ChartEffectAnimation.ShowRight:
					if ((m_ChartType == ChartType.Lines || m_ChartType == ChartType.Multiply) && (element.Clip != null && element.Clip is RectangleGeometry))
					{

						RectangleGeometry rect = (RectangleGeometry)element.Clip;
						ScaleTransform st = new ScaleTransform();
						if (isHorizontal)
						{
							st.ScaleY = 0;
							st.CenterY = bounds.Bottom;
						}
						else
						{
							st.ScaleX = 0;
							st.CenterX = bounds.Right;
						}
						rect.Transform = st;
						DoubleAnimationUsingKeyFrames key = new DoubleAnimationUsingKeyFrames();
						m_Storyboard.Children.Add(key);
						//Key frame #1
						SplineDoubleKeyFrame kf1 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf1);
						kf1.Value = 0;
						kf1.KeyTime = KeyTime.FromTimeSpan(beginTime);
						//Key frame #2 
						SplineDoubleKeyFrame kf2 = new SplineDoubleKeyFrame();
						key.KeyFrames.Add(kf2);
						kf2.Value = 1;
						kf2.KeyTime = KeyTime.FromTimeSpan(beginTime + duration.TimeSpan);
						kf2.KeySpline = new KeySpline(0.5, 0, 1, 0.5);
						Storyboard.SetTarget(key, element);
						Storyboard.SetTargetProperty(key, new PropertyPath(isHorizontal ? "(UIElement.Clip).(RectangleGeometry.Transform).(ScaleTransform.ScaleY)" : "(UIElement.Clip).(RectangleGeometry.Transform).(ScaleTransform.ScaleX)"));
					}
					else
						goto case ChartEffectAnimation.HideLeft;

					break;
				// The Hide effects queue nothing. The other cases jump here to leave the element
				// unanimated.
				case ChartEffectAnimation.HideLeft:
				case ChartEffectAnimation.HideRight:
					break;
				// Any other enum value throws ArgumentException naming the effect in its message.
				default: throw new ArgumentException(string.Format("Неизвестный эффект анимации [{0}]", animationType.ToString()));
			}
		}

		#endregion
	}
}
