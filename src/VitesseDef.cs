namespace ObmeNo
{
    /// <summary>
    /// Définition des vitesses de coupe en fonction du diamètre des outils
    /// </summary>
    public class VitesseDef
    {
        /// <summary>
        /// Diamètre
        /// </summary>
        public double dia;

        /// <summary>
        /// Vitesse de coupe (Vc)
        /// </summary>
        public double vitesse;

        /// <summary>
        /// Avance (mm/tour)
        /// </summary>
        public double avance;

        /// <summary>
        /// Puissance
        /// </summary>
        public double travail;

        /// <summary>
        /// Constuticteur vide
        /// </summary>
        public VitesseDef()
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_dia">Diamètre</param>
        /// <param name="_vitesse">Vc</param>
        /// <param name="_avance">Avance</param>
        /// <param name="_travail">? (Puissance)</param>
        public VitesseDef(double _dia, double _vitesse, double _avance, double _travail)
        {
            // Every field is copied as given with no range check, so a zero or negative diameter
            // can reach the speed table unchanged.
            dia = _dia;
            vitesse = _vitesse;
            avance = _avance;
            travail = _travail;
        }

    }
}
