-- Seed data, run once when the schema has just been created (see README, "Data").

-- Roles and users: the admin, and a client with a plan that has certificates.
INSERT INTO AspNetRoles (Id, Name, NormalizedName, ConcurrencyStamp) VALUES
('00000000-0000-0000-0000-0000000000a1', 'Admin', 'ADMIN', 'seed-admin'),
('00000000-0000-0000-0000-0000000000a2', 'Cliente', 'CLIENTE', 'seed-cliente');

INSERT INTO TipoPlan (Id, Description, ShowEdit) VALUES
(1, 'Individual', 1),
(2, 'Ilimitado', 0);

INSERT INTO TipoConsulta (Id, Description, ShowPropValue, ShowMinPropValue, ShowMaxPropValue, ShowRentValue, ShowCatValue, ShowEscValue, ShowGraphs) VALUES
(1, 'Consulta abreviada', 1, 0, 0, 0, 0, 0, 0),
(2, 'Consulta completa', 1, 1, 1, 1, 1, 1, 1);

INSERT INTO Plan (Id, Description, Price, IdConsulta, IdTipoPlan, SpecialPrice, AvailableCertificates, MonthsAvailable) VALUES
(1, 'Conoce', 500, 1, 1, 0, 1, NULL),
(2, 'Diseña', 1000, 2, 1, 0, 5, NULL),
(3, 'Diseña Plus', 2000, 2, 2, 0, NULL, 12);

INSERT INTO AspNetUsers (Id, Name, LastName, Company, Deleted, PlanId, ViewType, UserName, NormalizedUserName, Email, NormalizedEmail,
  EmailConfirmed, SecurityStamp, ConcurrencyStamp, PhoneNumberConfirmed, TwoFactorEnabled, LockoutEnabled, AccessFailedCount) VALUES
('00000000-0000-0000-0000-000000000001', 'Admin', 'MideLix', '', 0, NULL, 0, 'admin@midelix.local', 'ADMIN@MIDELIX.LOCAL',
  'admin@midelix.local', 'ADMIN@MIDELIX.LOCAL', 1, 'SEEDADMINSTAMP', 'seed-admin', 0, 0, 1, 0),
('00000000-0000-0000-0000-000000000002', 'Cliente', 'Prueba', '', 0, 2, 0, 'cliente@midelix.local', 'CLIENTE@MIDELIX.LOCAL',
  'cliente@midelix.local', 'CLIENTE@MIDELIX.LOCAL', 1, 'SEEDCLIENTSTAMP', 'seed-cliente', 0, 0, 1, 0);

INSERT INTO AspNetUserRoles (UserId, RoleId, UserId1, RoleId1) VALUES
('00000000-0000-0000-0000-000000000001', '00000000-0000-0000-0000-0000000000a1', '00000000-0000-0000-0000-000000000001', '00000000-0000-0000-0000-0000000000a1'),
('00000000-0000-0000-0000-000000000002', '00000000-0000-0000-0000-0000000000a2', '00000000-0000-0000-0000-000000000002', '00000000-0000-0000-0000-0000000000a2');

INSERT INTO Payments (Id, UserId, CodeId, OrderId, PlanId, SubTotal, Total, PagoPendiente, FechaLimitePago) VALUES
(1, '00000000-0000-0000-0000-000000000002', NULL, 'SEED-ORDER-1', 2, 1000, 1000, 0, NULL);

INSERT INTO UserPlans (Id, UserId, AvailableCertificates, PaymentId, MonthsAvailable, StartDate, EndDate) VALUES
(1, '00000000-0000-0000-0000-000000000002', 5, 1, NULL, '2026-01-01', '2026-01-01');

-- Discount codes: one in force, one already past its end.
INSERT INTO Codes (Id, Code, Discount, StartDate, EndDate, Active, ValidUses) VALUES
(1, 'BIENVENIDA', 10, '2026-01-01', '2099-12-31', 1, 3),
(2, 'VERANO', 15, '2025-06-01', '2025-08-31', 0, 1);

-- Locations.
INSERT INTO Paises (Id, Pais, ISO2, ISO3, Currency, CurrencyCode) VALUES
(1, 'México', 'MX', 'MEX', 'Peso', 'MXN'),
(2, 'Estados Unidos', 'US', 'USA', 'Dollar', 'USD');

INSERT INTO Estados (Id, CountryId, Estado, Code, ADM1Code) VALUES
(1, 1, 'Jalisco', 'JAL', 'MX14'),
(2, 1, 'Nuevo León', 'NL', 'MX19'),
(3, 2, 'Texas', 'TX', 'US48');

INSERT INTO Ciudades (Id, CountryID, RegionID, Ciudad, Latitude, Longitude, TimeZone, DmaId) VALUES
(1, 1, 1, 'Guadalajara', '20.6767', '-103.3475', '-06:00', '0'),
(2, 1, 1, 'Zapopan', '20.7214', '-103.3918', '-06:00', '0'),
(3, 1, 2, 'Monterrey', '25.6866', '-100.3161', '-06:00', '0');

-- Catalogs.
INSERT INTO Colonias (Id, CityId, Colonia, ColDatos, Sector, ValorM2, Categoria, CiudadesId) VALUES
(1, 1, 'Centro', 'Centro', 'S1', 5000, 2, 1),
(2, 1, 'Americana', 'Americana', 'S1', 8000, 3, 1),
(3, 1, 'Sin catastro', NULL, NULL, 0, 0, 1),
(4, 2, 'Chapalita', 'Chapalita', 'S2', 7000, 3, 2);

INSERT INTO BuildingProcess (Id, ProcessStatus, Progress, CommercialProgress) VALUES
(1, 'Obra negra', 0.40, 0.50),
(2, 'Acabados', 0.80, 0.90);

INSERT INTO BuildingStatus (Id, Status, Ponderation, Additional) VALUES
(1, 'Nueva', 1.00, 0),
(2, 'Usada', 0.80, 0);

INSERT INTO TCVVRN (Id, Tipo, Categoria, Cochera, Porche, Terraza, Pasillo, Utileria, Volados, Tejaban, Mallasombra, Alberca) VALUES
(1, 'Habitacional', 2, 3000, 2500, 2000, 1500, 1000, 1200, 800, 400, 4000),
(2, 'Habitacional', 3, 4000, 3500, 3000, 2500, 2000, 2200, 1800, 600, 5000);

INSERT INTO TCCVVRN (Id, Categoria, Construccion, Cochera, Porche, Terraza, Pasillo, Utileria, Volados, Tejaban, Mallasombra, Alberca) VALUES
(1, 2, 6000, 2000, 1800, 1500, 1000, 800, 900, 600, 300, 3000),
(2, 3, 9000, 3000, 2800, 2500, 2000, 1800, 1900, 1600, 500, 4000);

INSERT INTO AppData (Id, Sector, Categoria, Colonia, Ano, CityId, CantMSupTerrenoM2, VM2TCat, VM2CCat, ValorActM2Terreno, ValorActM2Construccion) VALUES
(1, 'S1', 2, 'Centro', '2024', 1, 200, 5000, 6000, 6000, 9000),
(2, 'S1', 2, 'Centro', '2025', 1, 300, 5000, 6000, 8000, 11000);

INSERT INTO ArancelNotarios (Id, RangoMin, RangoMax, PorcOper) VALUES
(1, 0.01, 1000000, 1.50),
(2, 1000000.01, 9999999999999.99, 1.00);

INSERT INTO RegistroPublico (Id, RangoMin, RangoMax, MontoOperacion) VALUES
(1, 0.01, 1000000, 2500),
(2, 1000000.01, 9999999999999.99, 5000);

INSERT INTO MotivoConsulta (Id, Descripcion) VALUES
(1, 'Compra'),
(2, 'Venta'),
(3, 'Crédito');

-- Factors of the calculation engine.
INSERT INTO EdadVivienda (IdEdadVivienda, EdadMinima, EdadMaxima, Valor) VALUES
(1, 0, 5, 5),
(2, 6, 20, 3);

INSERT INTO TipoAcabado (IdTipoAcabado, Acabado, Valor) VALUES
(1, 'Lujo', 5),
(2, 'Económico', 2);

INSERT INTO Mantenimiento (IdMantenimiento, Condicion, Valor) VALUES
(1, 'Bueno', 5),
(2, 'Regular', 3);

INSERT INTO InstalacionEspecial (IdInstalacionEspecial, Condicion, Valor) VALUES
(1, 'Con', 4),
(2, 'Sin', 1);

INSERT INTO CondicionTopografica (IdCondicionTopografia, Condicion) VALUES
(1, 'Plano'),
(2, 'Ladera');

INSERT INTO FactorTopografia (IdFactorTopografia, IdCondicionTopografia, PorcentajeMinimo, PorcentajeMaximo, ValorPorcentaje) VALUES
(1, 1, 0, 1, 1.00),
(2, 2, 0, 10, 0.95),
(3, 2, 10.01, 100, 0.90);

INSERT INTO FactorUbicacion (IdFactorUbicacion, Ubicacion, Valor) VALUES
(1, 'Esquina', 1.10),
(2, 'Interior', 0.70),
(3, 'Frente a parque', 1.05);

INSERT INTO FactorSuperficie (IdFactorSuperficie, Condicion, Valor) VALUES
(1, 'Frente menor a 6 mts', 0.80),
(2, 'Sup. terreno menor a 80 mts', 0.80),
(3, 'Mayor al doble lote tipo', 0.70);

INSERT INTO InfraestructuraServicios (IdInfraestructuraServicios, TipoCalle, Valor) VALUES
(1, 'Pavimentada', 1.00),
(2, 'Terracería', 0.90);

INSERT INTO FactorTipoTecho (IdFactorTipoTecho, TipoTecho, Valor) VALUES
(1, 'Losa', 1.00),
(2, 'Lámina', 0.90);

INSERT INTO FactorMaterialConstruccion (IdFactorMaterialConstruccion, MaterialConstruccion, Valor) VALUES
(1, 'Ladrillo', 1.00),
(2, 'Adobe', 0.90);

INSERT INTO FactorEspecial (IdFactorEspecial, Aislamiento, Valor) VALUES
(1, 'Térmico', 1.05),
(2, 'Ninguno', 1.00);
