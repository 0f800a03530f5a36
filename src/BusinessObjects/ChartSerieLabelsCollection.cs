namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Представляет коллекцию объектов, примененных для хранения данных объектов типа "метка значения серии" диаграммы
	/// </summary>
	public class ChartSerieLabelsCollection : List<ChartSerieLabel>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ChartSerieLabelsCollection"/>
		/// </summary>
		/// <param name="serie">Серия</param>
		public ChartSerieLabelsCollection(ChartSerie serie)
		{
			// The owning series is fixed at construction; the labels are added later through the
			// List API.
			Serie = serie;
		}

		/// <summary>
		/// Возвращает серию, к которой привязаны метки значений
		/// </summary>
		public ChartSerie Serie { get; private set; }
	}
}
