CREATE TABLE `operacionesnotario_tmp`(
  `IdEmpresa` int(11) DEFAULT NULL,
  `IdInmueble` int(11) DEFAULT NULL,
  KEY `IdEmpresa` (`IdEmpresa`),
  KEY `IdInmueble` (`IdInmueble`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci